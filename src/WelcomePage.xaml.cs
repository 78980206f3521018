/*
 * Code-behind for a XAML-defined page deriving from BasePage; its constructor only loads the
 * compiled markup.
 */
using ArtGalleryCRM.Forms.ViewModels;
using ArtGalleryCRM.Forms.ViewModels.BotFramework;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WelcomePage : BasePage
    {

        public WelcomePage()
        {
            // Must run before any named XAML element is used.
            InitializeComponent();
        }
  }
}
