/*
 * Builds a data template for an outgoing first chat message on the support page. Each time the
 * template is realized it creates a fresh grid holding a bordered label in column 0 and an avatar
 * image in column 1, with styles looked up by key through FindStyle.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace ArtGalleryCRM.Forms.Views
{
    public partial class SupportPage : BasePage
    {
        private DataTemplate CreateOutgoingFirstMessageTemplate()
        {
            return new DataTemplate(() =>
            {
                var containerGrid = new Grid
                {
                    StyleId = "ContainerGrid",
                    Style = FindStyle("RightAlignedGridStyle")
                };

                // Each realized grid gets its own name scope, so registering "ContainerGrid" never
                // collides across repeated template instances.
                var nameScope = new NameScope();
                NameScope.SetNameScope(containerGrid, nameScope);
                ((INameScope)nameScope).RegisterName("ContainerGrid", containerGrid);

                var messageLabel = new Label
                {
                    Style = FindStyle("OutgoingMessageLabelStyle")
                };
                // The path "Text" resolves against the BindingContext of each templated item.
                messageLabel.SetBinding(Label.TextProperty, "Text");

                var messageBorder = new RadBorder
                {
                    Style = FindStyle("FirstMessageContainerStyle"),
                    Content = messageLabel
                };
                Grid.SetColumn(messageBorder, 0);
                containerGrid.Children.Add(messageBorder);

                var avatarImage = new Image
                {
                    Style = FindStyle("OutgoingAvatarImageStyle")
                };
                // Column 1 places the avatar to the right of the message border.
                Grid.SetColumn(avatarImage, 1);
                containerGrid.Children.Add(avatarImage);

                return containerGrid;
            });
        }
    }
}
