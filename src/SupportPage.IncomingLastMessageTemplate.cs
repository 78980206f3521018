/*
 * Builds the chat template for an incoming last message: a grid holding an avatar image and a
 * bordered bubble whose label shows the bound item's Text, with all styling fetched through
 * FindStyle.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Views
{
    public partial class SupportPage : BasePage
    {
        // Incoming message: avatar in the first column, message bubble in the second.
        private DataTemplate CreateIncomingLastMessageTemplate()
        {
            // The factory runs for each rendered item, so every message gets its own controls.
            return new DataTemplate(() =>
            {
                var grid = new Grid { Style = FindStyle("LeftAlignedGridStyle") };

                var avatar = new Image { Style = FindStyle("IncomingAvatarImageStyle") };
                Grid.SetColumn(avatar, 0);
                grid.Children.Add(avatar);

                var border = new RadBorder { Style = FindStyle("LastMessageContainerStyle") };
                Grid.SetColumn(border, 1);

                var label = new Label();
                // Resolved against each item's binding context, so items need a Text property.
                label.SetBinding(Label.TextProperty, "Text");
                label.Style = FindStyle("IncomingMessageLabelStyle");

                // Only the border joins the grid; the label is nested inside it as the bubble's
                // content.
                border.Content = label;
                grid.Children.Add(border);

                return grid;
            });
        }
    }
}
