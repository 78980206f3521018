/*
 * Page for one employee. The caller's view model becomes its binding context, which BasePage
 * notifies each time the page appears.
 */
using ArtGalleryCRM.Forms.ViewModels.EmployeeViewModels;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views.EmployeePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmployeeDetailPage : BasePage
    {
        public EmployeeDetailPage(EmployeeDetailViewModel viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }
    }
}
