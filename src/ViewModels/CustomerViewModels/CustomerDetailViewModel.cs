/*
 * View model of one customer's detail page. It reloads the customer's orders from the store each
 * time the page appears or a refresh is requested, and opens an order's detail page on tap. From
 * the toolbar it opens either a new-order form tied to this customer or the customer's edit form.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.ViewModels.OrderViewModels;
using ArtGalleryCRM.Forms.Views.CustomerPages;
using ArtGalleryCRM.Forms.Views.OrderPages;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels.CustomerViewModels
{
    public class CustomerDetailViewModel : PageViewModelBase
    {
        public CustomerDetailViewModel(Customer customer)
        {
            SelectedCustomer = customer;
            Title = customer.Name;
            ToolbarCommand = new Command<string>(OnToolbarCommand);
            ItemTapCommand = new Command<Order>(order => Navigation.PushAsync(new OrderDetailPage(new OrderDetailViewModel(order))));
            RefreshRequestedCommand = new Command(LoadOrders);
        }

        public Customer SelectedCustomer { get; }

        public ObservableCollection<Order> SelectedCustomerOrders { get => Get<ObservableCollection<Order>>(); private set => Set(value); }

        public ICommand ToolbarCommand { get; }

        public ICommand ItemTapCommand { get; }

        public ICommand RefreshRequestedCommand { get; }

        public override void OnAppearing() => LoadOrders();

        void OnToolbarCommand(string command)
        {
            // Toolbar parameters are plain strings; any value other than these two does nothing.
            if (command == "order")
                Navigation.PushAsync(new OrderEditPage(new Order { CustomerId = SelectedCustomer.Id }));
            else if (command == "edit")
                Navigation.PushAsync(new CustomerEditPage(SelectedCustomer));
        }

        void LoadOrders()
        {
            IsBusyMessage = "Loading orders...";
            IsBusy = true;
            // A new collection replaces the old one, so the bound list gets a single
            // PropertyChanged instead of one change per item.
            SelectedCustomerOrders = new ObservableCollection<Order>(App.DataStore.GetCustomerOrders(SelectedCustomer.Id));
            IsBusy = false;
        }
    }
}
