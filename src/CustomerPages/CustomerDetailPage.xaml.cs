/*
 * Compiled XAML page for customer details; one constructor binds a supplied view model, the other
 * leaves BindingContext unset.
 */
using ArtGalleryCRM.Forms.ViewModels.CustomerViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views.CustomerPages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CustomerDetailPage : BasePage
	{
		public CustomerDetailPage()
		{
			InitializeComponent();
		}

		public CustomerDetailPage(CustomerDetailViewModel viewModel)
		{
			InitializeComponent();
			// Set after InitializeComponent, so the XAML-declared bindings resolve against this
			// view model.
			BindingContext = viewModel;
		}
	}
}
