/*
 * Builds the data template for a single incoming chat message: a grid with an avatar image in
 * column 0 and, in column 1, a bordered label bound to the item's Text. Each style is looked up by
 * key in the page's resources first, then in the application's resources.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Views
{
    public partial class SupportPage : BasePage
    {
        private DataTemplate CreateIncomingSingleMessageTemplate()
        {
            // The factory runs once per created item, so each message gets its own controls.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Style = FindStyle("LeftAlignedGridStyle")
                };

                var avatarImage = new Image
                {
                    Style = FindStyle("IncomingAvatarImageStyle")
                };
                Grid.SetColumn(avatarImage, 0);
                grid.Children.Add(avatarImage);

                var messageContainer = new RadBorder
                {
                    Style = FindStyle("SingleIncomingMessageContainerStyle")
                };
                Grid.SetColumn(messageContainer, 1);

                var messageLabel = new Label();
                messageLabel.SetBinding(Label.TextProperty, "Text");
                messageLabel.Style = FindStyle("IncomingMessageLabelStyle");

                messageContainer.Content = messageLabel;
                grid.Children.Add(messageContainer);

                return grid;
            });
        }

        private Style FindStyle(string key)
        {
            // A page-level hit returns at once, even when the value is not a Style and so comes
            // back as null.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value as Style;
            }

            var appResources = Application.Current?.Resources;
            if (appResources != null && appResources.TryGetValue(key, out value))
            {
                return value as Style;
            }

            // A missing key yields null, which callers assign directly as the control's Style.
            return null;
        }
    }
}
