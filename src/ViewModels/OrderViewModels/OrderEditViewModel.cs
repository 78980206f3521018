/*
 * Lets the user pick a customer, product and employee from lists read once when the view model is
 * made. Setting SelectedOrder preselects the entries whose ids match the order's.
 * FindInvalidValues reports each missing choice and a quantity below 1. Save then writes the
 * chosen ids and the total price into the order before EditViewModelBase's Save runs.
 */
using System.Collections.Generic;
using System.Linq;
using ArtGalleryCRM.Forms.Models;

namespace ArtGalleryCRM.Forms.ViewModels.OrderViewModels
{
    /// <summary>Places or edits an order: the customer, the product and the employee are chosen among the store's.</summary>
    public class OrderEditViewModel : EditViewModelBase<Order>
    {
        public OrderEditViewModel()
        {
            Title = "Edit Order";
        }

        /// <summary>
        /// Read from the store when the view model is constructed, so items stored afterwards
        /// appear only in a new view model.
        /// </summary>
        public List<Customer> Customers { get; } = App.DataStore.GetAll<Customer>();

        public List<Product> Products { get; } = App.DataStore.GetAll<Product>();

        public List<Employee> Employees { get; } = App.DataStore.GetAll<Employee>();

        public Order SelectedOrder
        {
            get => Get<Order>();
            set
            {
                Set(value);
                // An order with Id 0 gets the "New Order" title. For example, the product page's
                // new Order { ProductId = 5 } arrives with Id 0 and with product 5 preselected
                // below.
                if (value.Id == 0)
                    Title = "New Order";
                // When no id matches, as with CustomerId 0 on a new order, the selection is null,
                // which FindInvalidValues reports as "Customer".
                SelectedCustomer = Customers.FirstOrDefault(c => c.Id == value.CustomerId);
                SelectedProduct = Products.FirstOrDefault(p => p.Id == value.ProductId);
                SelectedEmployee = Employees.FirstOrDefault(e => e.Id == value.EmployeeId);
            }
        }

        public Customer SelectedCustomer { get => Get<Customer>(); set => Set(value); }

        public Product SelectedProduct { get => Get<Product>(); set => Set(value); }

        public Employee SelectedEmployee { get => Get<Employee>(); set => Set(value); }

        protected override Order Item => SelectedOrder;

        protected override IEnumerable<string> FindInvalidValues()
        {
            if (SelectedCustomer == null)
                yield return "Customer";
            if (SelectedProduct == null)
                yield return "Product";
            if (SelectedEmployee == null)
                yield return "Employee";
            // Each failing field is yielded by name, so several can be reported at once. A
            // quantity of 0 or less yields "Quantity".
            if (SelectedOrder.Quantity < 1)
                yield return "Quantity";
        }

        protected override void Save()
        {
            SelectedOrder.CustomerId = SelectedCustomer.Id;
            SelectedOrder.ProductId = SelectedProduct.Id;
            SelectedOrder.EmployeeId = SelectedEmployee.Id;
            // The price is taken from the chosen product at save time. For example, a price of 250
            // and a quantity of 3 give a TotalPrice of 750.
            SelectedOrder.TotalPrice = SelectedProduct.Price * SelectedOrder.Quantity;
            // The ids and the total are written first so that base.Save sees them.
            base.Save();
        }
    }
}
