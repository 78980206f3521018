/*
 * Order detail page with compiled XAML; the second constructor makes a supplied view model the
 * page's binding context.
 */
using ArtGalleryCRM.Forms.ViewModels.OrderViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views.OrderPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetailPage : BasePage
    {
        /// <summary>
        /// This constructor sets no BindingContext itself.
        /// </summary>
        public OrderDetailPage()
        {
            InitializeComponent();
        }

        public OrderDetailPage(OrderDetailViewModel viewModel)
        {
            InitializeComponent();

            // Bindings declared in the XAML resolve against this view model.
            BindingContext = viewModel;
        }
    }
}
