using System.Threading.Tasks;
using ArtGalleryCRM.Forms.Common;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels
{
    /// <summary>What every page's view model has: a title, a busy state and a way to open and close pages.</summary>
    public abstract class PageViewModelBase : ObservableObject
    {
        public string Title { get => Get<string>(); set => Set(value); }

        public bool IsBusy { get => Get<bool>(); set => Set(value); }

        public string IsBusyMessage { get => Get<string>(); set => Set(value); }

        /// <summary>The navigation of the page shown: the chosen menu page's, else the main page's.</summary>
        protected static INavigation Navigation => (Application.Current.MainPage as FlyoutPage)?.Detail.Navigation ?? Application.Current.MainPage.Navigation;

        /// <summary>Called each time the view model's page appears, so that it shows what the store holds now.</summary>
        public virtual void OnAppearing()
        {
        }

        protected static Task ShowMessageAsync(string title, string message) => Application.Current.MainPage.DisplayAlert(title, message, "OK");
    }
}
