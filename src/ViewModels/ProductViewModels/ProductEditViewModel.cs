/*
 * Holds the product that the edit page changes and passes it to EditViewModelBase as Item. The
 * title reads "Edit Product" unless IsNewProduct is set true. The photo's address is typed into a
 * prompt that starts from the current address.
 */
using System.Windows.Input;
using ArtGalleryCRM.Forms.Models;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels.ProductViewModels
{
    public class ProductEditViewModel : EditViewModelBase<Product>
    {
        public ProductEditViewModel()
        {
            Title = "Edit Product";
            SetPhotoCommand = new Command(SetPhoto);
        }

        public Product SelectedProduct { get => Get<Product>(); set => Set(value); }

        public bool IsNewProduct
        {
            get => Get<bool>();
            set
            {
                Set(value);
                // Setting it back to false leaves the title at "New Product".
                if (value)
                    Title = "New Product";
            }
        }

        /// <summary>Asks the user for the address of the product's photo.</summary>
        public ICommand SetPhotoCommand { get; }

        protected override Product Item => SelectedProduct;

        async void SetPhoto()
        {
            var address = await Application.Current.MainPage.DisplayPromptAsync("Photo", "The address of the product's photo:", initialValue: SelectedProduct.PhotoUri, keyboard: Keyboard.Url);
            // A cancelled prompt returns null and leaves the photo unchanged. An empty answer is
            // stored as the address.
            if (address != null)
                SelectedProduct.PhotoUri = address;
        }
    }
}
