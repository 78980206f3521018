using ArtGalleryCRM.Forms.ViewModels;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Views
{
    /// <summary>The page every page of the app derives from; it tells its view model each time it appears.</summary>
    public class BasePage : ContentPage
    {
        protected override void OnAppearing()
        {
            base.OnAppearing();
            (BindingContext as PageViewModelBase)?.OnAppearing();
        }
    }
}
