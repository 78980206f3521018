/*
 * Covers the employees page: the search box filtering the list, the detail page of a tapped
 * employee, and the add form writing to both the store and the list.
 */
using System.Linq;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Views.EmployeePages;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xunit;
using static ArtGalleryCRM.Forms.Tests.TestApp;

namespace ArtGalleryCRM.Forms.Tests
{
    public class EmployeeTests
    {
        [Fact]
        public void SearchNarrowsTheListAndAnEmptySearchRestoresIt()
        {
            var page = Open<EmployeesPage>("Employees");
            var list = Find<RadListView>(page).Single();
            var search = Find<RadEntry>(page).Single();

            // Lower case still finds the employee, so the match ignores case.
            search.Text = "laurent";
            Assert.Equal("Emma Laurent", ((Employee)list.Rows.Cast<View>().Single().BindingContext).Name);

            // A null text counts as no search and brings back all 4 employees.
            search.Text = null;
            Assert.Equal(4, list.Rows.Cast<object>().Count());
        }

        [Fact]
        public void TheEmployeesPageShowsTheTappedEmployee()
        {
            TapRow(Find<RadListView>(Open<EmployeesPage>("Employees")).Single(), "David Brooks");

            var page = Assert.IsType<EmployeeDetailPage>(Shown);
            Assert.Equal("David Brooks", page.Title);
            Assert.Contains("David Brooks", Texts(page));
            // The photo address comes from the employee's data and reaches the cached image as a
            // UriImageSource.
            Assert.Equal("https://artgallerycrm.example/photos/david-brooks.jpg", ((UriImageSource)Find<FFImageLoading.Forms.CachedImage>(page).Single().Source).Uri.ToString());
        }

        [Fact]
        public void ANewEmployeeSavedThroughTheFormIsInTheStoreAndTheList()
        {
            var page = Open<EmployeesPage>("Employees");

            Toolbar(page, "add");
            FillAndSave(("Name", "Nora Quist"));

            Assert.Same(page, Shown);
            Assert.Contains(App.DataStore.GetAll<Employee>(), e => e.Name == "Nora Quist");
            Assert.Contains(Find<RadListView>(page).Single().Rows.Cast<View>(), row => Texts(row).Contains("Nora Quist"));
        }
    }
}
