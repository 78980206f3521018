/*
 * Builds the view for an outgoing chat message: a right-aligned grid holding the bound message
 * text in a bordered bubble (column 0) and an avatar (column 1), all styled from page resources.
 */
using Xamarin.Forms;

using ArtGalleryCRM.Forms.ViewModels;
using Telerik.XamarinForms.ConversationalUI;
using Telerik.XamarinForms.Primitives;

namespace ArtGalleryCRM.Forms.Views
{
	public partial class SupportPage : BasePage
	{
        // Template for a single outgoing message
        private DataTemplate CreateOutgoingSingleMessageTemplate()
		{
			// The factory runs each time the template is applied, so every message gets its own
			// controls.
			return new DataTemplate(() =>
			{
				var grid = new Grid
				{
					Style = this.Resources["RightAlignedGridStyle"] as Style
				};

				var messageLabel = new Label
				{
                    Style = this.Resources["OutgoingMessageLabelStyle"] as Style
				};
				// Binds to the Text of the message item set as binding context.
				messageLabel.SetBinding(Label.TextProperty, "Text");

				var messageBorder = new RadBorder
				{
                    Style = this.Resources["SingleOutgoingMessageContainerStyle"] as Style,
					Content = messageLabel
				};
				Grid.SetColumn(messageBorder, 0);

				var avatarImage = new Image
				{
                    Style = this.Resources["OutgoingAvatarImageStyle"] as Style
				};
				// Column 1 places the avatar to the right of the bubble.
				Grid.SetColumn(avatarImage, 1);

				grid.Children.Add(messageBorder);
				grid.Children.Add(avatarImage);

				return grid;
			});
		}
    }
}
