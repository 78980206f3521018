/*
 * Shows one order together with its product, customer and employee. These are looked up in the
 * store by id each time the page appears, so changes saved on the edit page show on return. The
 * toolbar's "edit" command pushes the edit page for the order.
 */
using System.Windows.Input;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Views.OrderPages;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels.OrderViewModels
{
    public class OrderDetailViewModel : PageViewModelBase
    {
        public OrderDetailViewModel()
        {
            Title = "Order";
            // SelectedOrder is read when the command runs, not when the lambda is made. That lets
            // the lambda see the order that the other constructor sets after this one returns.
            ToolbarCommand = new Command<string>(command => { if (command == "edit") Navigation.PushAsync(new OrderEditPage(SelectedOrder)); });
        }

        /// <summary>
        /// Chains to this() so that the title and command are set up before the order is stored.
        /// </summary>
        public OrderDetailViewModel(Order order) : this()
        {
            SelectedOrder = order;
        }

        public Order SelectedOrder { get; }

        public Product RelatedProduct { get => Get<Product>(); private set => Set(value); }

        public Customer RelatedCustomer { get => Get<Customer>(); private set => Set(value); }

        public Employee RelatedEmployee { get => Get<Employee>(); private set => Set(value); }

        public ICommand ToolbarCommand { get; }

        /// <summary>Shows the order's product, customer and employee as stored; the view model the page's XAML makes has no order.</summary>
        public override void OnAppearing()
        {
            if (SelectedOrder != null)
                LoadRelatedItems();
        }

        void LoadRelatedItems()
        {
            RelatedProduct = App.DataStore.Get<Product>(SelectedOrder.ProductId);
            RelatedCustomer = App.DataStore.Get<Customer>(SelectedOrder.CustomerId);
            RelatedEmployee = App.DataStore.Get<Employee>(SelectedOrder.EmployeeId);
        }
    }
}
