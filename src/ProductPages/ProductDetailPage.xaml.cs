/*
 * Compiled XAML page code-behind that only loads its markup and, when given a product detail view
 * model, binds it as the page's context.
 */
using ArtGalleryCRM.Forms.ViewModels.ProductViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views.ProductPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDetailPage : BasePage
    {
        public ProductDetailPage()
        {
            InitializeComponent();
        }

        public ProductDetailPage(ProductDetailViewModel viewModel)
        {
            InitializeComponent();
            // Set after InitializeComponent, once the markup's elements exist to inherit this
            // context.
            BindingContext = viewModel;
        }
    }
}
