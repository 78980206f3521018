/*
 * Shows one product under its Title. The toolbar's "order" command opens a new order that carries
 * only this product's id, and "edit" opens the product's edit page.
 */
using System.Windows.Input;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Views.OrderPages;
using ArtGalleryCRM.Forms.Views.ProductPages;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels.ProductViewModels
{
    public class ProductDetailViewModel : PageViewModelBase
    {
        public ProductDetailViewModel(Product product)
        {
            SelectedProduct = product;
            Title = product.Title;
            ToolbarCommand = new Command<string>(OnToolbarCommand);
        }

        public Product SelectedProduct { get; }

        public ICommand ToolbarCommand { get; }

        void OnToolbarCommand(string command)
        {
            if (command == "order")
                Navigation.PushAsync(new OrderEditPage(new Order { ProductId = SelectedProduct.Id }));
            else if (command == "edit")
                Navigation.PushAsync(new ProductEditPage(SelectedProduct));
        }
    }
}
