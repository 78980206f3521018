/*
 * Builds a data template for incoming messages: a two-column grid with an avatar image on the left
 * and a styled border holding a label bound to the item's Text on the right.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Views
{
    public partial class SupportPage : BasePage
    {
        private DataTemplate CreateIncomingMiddleMessageTemplate()
        {
            // The factory runs for each displayed item, so every message gets its own controls.
            return new DataTemplate(() =>
            {
                // Styles are read by key from the page's Resources, so a missing key throws when
                // the template is instantiated.
                var grid = new Grid { Style = (Style)Resources["LeftAlignedGridStyle"], Padding = new Thickness(0, 5) };
                var avatar = new Image { Style = (Style)Resources["IncomingAvatarImageStyle"] };
                Grid.SetColumn(avatar, 0);
                var border = new RadBorder
                {
                    Style = (Style)Resources["MiddleMessageContainerStyle"]
                };
                Grid.SetColumn(border, 1);
                var label = new Label { Style = (Style)Resources["IncomingMessageLabelStyle"] };
                // The "Text" path resolves against each item's binding context.
                label.SetBinding(Label.TextProperty, new Binding("Text"));

                border.Content = label;
                grid.Children.Add(avatar);
                grid.Children.Add(border);

                return grid;
            });
        }
    }
}
