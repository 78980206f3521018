using ArtGalleryCRM.Forms.Interfaces;
using ArtGalleryCRM.Forms.ViewModels.ProductViewModels;
using Telerik.XamarinForms.Input;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views.ProductPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProductEditPage : BasePage, IDataFormView
	{
        public ProductEditPage ()
		{
			// ViewModel and DataForm are created by the XAML, so they are null until this runs.
			InitializeComponent ();

            // Bind the UI and the view logic to the view model
            ViewModel.DataFormView = this;
            // Only this constructor sets IsNewProduct; the editing one leaves its default.
            ViewModel.IsNewProduct = true;
            ViewModel.SelectedProduct = new Models.Product();

            // Configure the data form
            ViewModel.DataFormView.ConfigureDataFormEditors();
            // Assigned only after the editors are registered.
            DataForm.Source = ViewModel.SelectedProduct;
		}

        public ProductEditPage (Models.Product product)
		{
			InitializeComponent ();

            // Bind the UI and the view logic to the view model
            ViewModel.DataFormView = this;
            ViewModel.SelectedProduct = product;

            // Configure the data form
            ViewModel.DataFormView.ConfigureDataFormEditors();
            DataForm.Source = ViewModel.SelectedProduct;
		}

        public void ConfigureDataFormEditors()
        {
            // Register the data form editors
            DataForm.RegisterEditor("Title", EditorType.TextEditor);
            // Names must match Product property names.
            DataForm.RegisterEditor("Price", EditorType.DecimalEditor);
            DataForm.RegisterEditor("InventoryCount", EditorType.IntegerEditor);
            DataForm.RegisterEditor("Description", EditorType.TextEditor);
        }

        /// <summary>
        /// Writes pending editor values back into SelectedProduct.
        /// </summary>
        public void CommitChanges()
        {
            // Commit changes
            DataForm.CommitAll();
        }
    }
}
