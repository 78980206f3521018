/*
 * Code-behind for a chat support page. The constructor hides the navigation bar, binds the view
 * model, and shows the current user's avatar for outgoing messages. It also installs a converter
 * that picks an avatar by message side. CreateOutgoingMiddleMessageTemplate builds each outgoing
 * message from styles that FindResource looks up.
 */
using System;
using ArtGalleryCRM.Forms.ViewModels;
using Telerik.XamarinForms.ConversationalUI;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SupportPage : BasePage
    {
        public SupportPage()
        {
            NavigationPage.SetBackButtonTitle(this, null);
            NavigationPage.SetHasNavigationBar(this, false);

            // InitializeComponent creates the named elements OutgoingAvatarImage and
            // conversationOptions, so they must not be used before this call.
            InitializeComponent();
            BindingContext = ViewModel;

            // new Uri throws if AvatarImage is null or not an absolute URI, which makes the page
            // fail to construct.
            OutgoingAvatarImage.Source = ImageSource.FromUri(new Uri(App.BrandManager.ApplicationUser.AvatarImage));
            conversationOptions.UserAvatarConverter = new AvatarConverter();
        }

        // Outgoing message: a bubble with the message text next to the user's avatar.
        internal DataTemplate CreateOutgoingMiddleMessageTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Style = (Style)FindResource("RightAlignedGridStyle"),
                    Padding = new Thickness(0, 5)
                };

                var label = new Label
                {
                    Style = (Style)FindResource("OutgoingMessageLabelStyle")
                };
                // The "Text" path resolves against whichever message item the template is applied
                // to.
                label.SetBinding(Label.TextProperty, "Text");

                var border = new RadBorder
                {
                    Style = (Style)FindResource("MiddleMessageContainerStyle"),
                    Content = label
                };
                // The bubble goes in column 0 and the avatar in column 1, so the avatar sits to
                // the right of the text.
                Grid.SetColumn(border, 0);
                grid.Children.Add(border);

                var avatar = new Image
                {
                    Style = (Style)FindResource("OutgoingAvatarImageStyle")
                };
                Grid.SetColumn(avatar, 1);
                grid.Children.Add(avatar);

                return grid;
            });
        }

        private object FindResource(string key)
        {
            // Page-level resources take priority; a key found in neither dictionary makes the
            // application indexer throw.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;

            return Application.Current.Resources[key];
        }

        public class AvatarConverter : Telerik.XamarinForms.ConversationalUI.View.SideConverter
        {
            public override ImageSource CreateImage(object value, AuthorSide side)
            {
                // Outgoing builds a new source from the current user on each call, incoming uses a
                // fixed remote image, and any other side throws.
                switch (side)
                {
                    case AuthorSide.Outgoing:
                        return ImageSource.FromUri(new Uri(App.BrandManager.ApplicationUser.AvatarImage));
                    case AuthorSide.Incoming:
                        return new UriImageSource()
                        {
                            Uri = new Uri("https://chatbot.example/images/chat-avatar.png")
                        };
                    default:
                        throw new NotSupportedException();
                }
            }
        }
    }
}
