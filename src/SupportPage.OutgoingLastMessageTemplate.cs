/*
 * Builds the chat template for a last outgoing message: a right-aligned grid holding the bound
 * text inside a styled border in column 0, with an avatar image in column 1.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.ViewModels;
using Telerik.XamarinForms.ConversationalUI;
using Telerik.XamarinForms.Primitives;
using ArtGalleryCRM.Forms.Effects;


namespace ArtGalleryCRM.Forms.Views
{
    public partial class SupportPage : BasePage
    {
        private DataTemplate CreateOutgoingLastMessageTemplate() {
            // The factory lambda runs for each rendered item, so every message gets its own grid,
            // border, label and image instead of sharing controls.
            return new DataTemplate(() => {
                var container = new Grid { Style = (Style) Resources["RightAlignedGridStyle"] };
                var messageBorder = new RadBorder { Style = (Style)Resources["LastMessageContainerStyle"] };
                Grid.SetColumn(messageBorder, 0);
                var textLabel = new Label { Style = (Style)Resources["OutgoingMessageLabelStyle"] };
                // Resolves against the item's binding context, so each message item needs a Text
                // property.
                textLabel.SetBinding(Label.TextProperty, new Binding("Text"));
                messageBorder.Content = textLabel;
                // No source is set here, so the avatar's content comes only from its style.
                var avatar = new Image() { Style = (Style) Resources["OutgoingAvatarImageStyle"] };
                Grid.SetColumn(avatar, 1);
                container.Children.Add(messageBorder);
                container.Children.Add(avatar);
                return container;
            });
        }
    }
}
