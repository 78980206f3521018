/*
 * The product list. ItemsViewModelBase loads and filters the items, and this class opens a
 * product's page on tap, opens a blank edit page on "add", and searches by title.
 */
using System;
using System.Collections.ObjectModel;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Views.ProductPages;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels.ProductViewModels
{
    public class ProductsViewModel : ItemsViewModelBase<Product>
    {
        public ProductsViewModel() : base("Products")
        {
        }

        public ObservableCollection<Product> Products => Items;

        /// <summary>
        /// A product with a null Title never matches a search, because null &gt;= 0 is false.
        /// </summary>
        protected override bool Matches(Product item, string searchText) => item.Title?.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0;

        protected override Page CreateDetailPage(Product item) => new ProductDetailPage(new ProductDetailViewModel(item));

        protected override Page CreateEditPage() => new ProductEditPage();
    }
}
