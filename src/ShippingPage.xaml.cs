/*
 * Code-behind for a compiled XAML page that reloads shipping data through its view model whenever
 * the page appears.
 */
using ArtGalleryCRM.Forms.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ShippingPage : BasePage
    {
        public ShippingPage()
        {
            this.InitializeComponent();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();

            // Runs after the base appearing logic.
            await ViewModel.LoadShippingDataAsync();
        }
    }
}
