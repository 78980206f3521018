/*
 * Defines the about screen as a BasePage whose XAML layout is compiled at build time.
 */
using ArtGalleryCRM.Forms.Services;
using ArtGalleryCRM.Forms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : BasePage
    {
        public AboutPage()
        {
            // Builds the controls declared in the XAML before the page is used.
            InitializeComponent();
        }
    }
}
