/*
 * Builds the view for an incoming first message: an avatar image in grid column 0 beside a
 * bordered label in column 1, whose text binds to the message's Text property.
 */
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Views
{
    public partial class SupportPage : BasePage
    {
		private object CreateIncomingFirstMessageTemplate()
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

			var messageBorder = new RadBorder
			{
				Style = FindStyle("FirstMessageContainerStyle")
			};
			Grid.SetColumn(messageBorder, 1);

			var messageLabel = new Label();
			// The "Text" path resolves against each message item's binding context, so one
			// template serves every message.
			messageLabel.SetBinding(Label.TextProperty, "Text");
			messageLabel.Style = FindStyle("IncomingMessageLabelStyle");

			messageBorder.Content = messageLabel;
			grid.Children.Add(messageBorder);

			return grid;
		}
	}
}
