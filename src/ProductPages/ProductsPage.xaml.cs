/*
 * Xamarin.Forms page whose layout comes from build-time compiled XAML.
 */
using ArtGalleryCRM.Forms.ViewModels;
using ArtGalleryCRM.Forms.ViewModels.ProductViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views.ProductPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductsPage : BasePage
    {
        public ProductsPage()
        {
            // Builds the XAML-declared controls; skipping it leaves the page empty.
            InitializeComponent();
        }
    }
}
