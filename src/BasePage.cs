using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Views
{
    /// <summary>The page every page of the app derives from.</summary>
    public class BasePage : ContentPage
    {
    }
}
