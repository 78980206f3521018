using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views
{
    [XamlFilePath("Views\\SupportPage.xaml")]
    public partial class SupportPage : BasePage
    {
		private object LoadDataTemplate()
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
			// Resolves Text against each message's binding context.
			messageLabel.SetBinding(Label.TextProperty, "Text");
			messageLabel.Style = FindStyle("IncomingMessageLabelStyle");

			messageBorder.Content = messageLabel;
			grid.Children.Add(messageBorder);

			return grid;
		}

		/// <summary>
		/// Page resources win over app-wide ones. A key missing from both makes the Application
		/// indexer throw, and a non-Style value fails the cast.
		/// </summary>
		private Style FindStyle(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return (Style)value;
			}

			return (Style)Application.Current.Resources[key];
		}
	}
}
