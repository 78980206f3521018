/*
 * Checks the customers list against the data store and follows a customer through grouping, the
 * detail page and the add form. Each test opens the page from the menu with Open and reads rows
 * and texts through the shared helpers. The last test starts the app a second time on the same
 * data folder to show that a saved customer is found after a restart.
 */
using System.Linq;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.ViewModels.CustomerViewModels;
using ArtGalleryCRM.Forms.Views.CustomerPages;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xunit;
using static ArtGalleryCRM.Forms.Tests.TestApp;

namespace ArtGalleryCRM.Forms.Tests
{
    public class CustomerTests
    {
        [Fact]
        public void TheListHoldsTheStoresCustomers()
        {
            var page = Open<CustomersPage>("Customers");

            var names = App.DataStore.GetAll<Customer>().Select(c => c.Name).ToList();
            Assert.Equal(6, names.Count);
            // Each row must contain exactly one store name, and the rows must follow the store's
            // order.
            Assert.Equal(names, Find<RadListView>(page).Single().Rows.Cast<View>().Select(row => Texts(row).Single(names.Contains)));
        }

        [Fact]
        public void AGroupingOptionGroupsByItsFieldAndNoneUngroups()
        {
            var page = Open<CustomersPage>("Customers");
            var list = Find<RadListView>(page).Single();
            var segments = Find<RadSegmentedControl>(page).Single();

            Find<Button>(segments).Single(b => b.Text == "Country").SendClicked();
            var rows = list.Rows.Cast<View>().ToList();
            Assert.Equal("France", Texts(rows[0]).Single());
            Assert.Equal("Chloe Martin", ((Customer)rows[1].BindingContext).Name);
            Assert.Equal("Germany", Texts(rows[2]).Single());
            // Grouped rows interleave one header per country with its customers, so 6 customers in
            // 5 countries give 11 rows, with France ahead of Germany.
            Assert.Equal(5 + 6, rows.Count);

            Find<Button>(segments).Single(b => b.Text == "None").SendClicked();
            Assert.Equal(6, list.Rows.Cast<object>().Count());
        }

        [Fact]
        public void TheCustomersPageListsJustThatCustomersOrders()
        {
            var list = Find<RadListView>(Open<CustomersPage>("Customers")).Single();

            TapRow(list, "Olivia Bennett");

            var page = Assert.IsType<CustomerDetailPage>(Shown);
            var orders = Find<RadListView>(page).Single().Rows.Cast<View>().ToList();
            Assert.Equal(2, orders.Count);
            // Only the tapped customer's two orders are listed, and each shows the city followed
            // by a comma.
            Assert.All(orders, row => Assert.Contains("Boston,", Texts(row)));
        }

        [Fact]
        public void ANewCustomerSavedThroughTheFormIsInTheStoreAndTheList()
        {
            var page = Open<CustomersPage>("Customers");
            // Read before the form is used so the second Start below can reopen the same store.
            var folder = System.Environment.GetEnvironmentVariable("ARTGALLERYCRM_DATA");

            Toolbar(page, "add");
            Assert.Equal("New Customer", Shown.Title);
            FillAndSave(("Name", "Grace Hopper"), ("City", "Arlington"), ("Country", "USA"));

            Assert.Same(page, Shown);
            TapRow(Find<RadListView>(page).Single(), "Grace Hopper");
            Assert.Contains("Arlington,", Texts(Shown));
            // Starting again on that folder shows the new customer was kept beyond the first run.
            Start(folder);
            Assert.Contains(App.DataStore.GetAll<Customer>(), c => c.Name == "Grace Hopper" && c.Country == "USA");
        }
    }
}
