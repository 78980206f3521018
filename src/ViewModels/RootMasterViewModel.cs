/*
 * Supplies the flyout menu's entries, in the order listed. Each entry has the title shown, an icon
 * file and the type of page it stands for, covering the four lists plus shipping, support and
 * about.
 */
using System.Collections.ObjectModel;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Views;
using ArtGalleryCRM.Forms.Views.CustomerPages;
using ArtGalleryCRM.Forms.Views.EmployeePages;
using ArtGalleryCRM.Forms.Views.OrderPages;
using ArtGalleryCRM.Forms.Views.ProductPages;

namespace ArtGalleryCRM.Forms.ViewModels
{
    public class RootMasterViewModel : PageViewModelBase
    {
        /// <summary>
        /// A fixed set of seven entries built once per view model; nothing in this class adds or
        /// removes any.
        /// </summary>
        public ObservableCollection<NavigationMenuItem> MenuItems { get; } = new ObservableCollection<NavigationMenuItem>
        {
            new NavigationMenuItem { Title = "Customers", IconPath = "customers.png", TargetType = typeof(CustomersPage) },
            new NavigationMenuItem { Title = "Products", IconPath = "products.png", TargetType = typeof(ProductsPage) },
            new NavigationMenuItem { Title = "Orders", IconPath = "orders.png", TargetType = typeof(OrdersPage) },
            new NavigationMenuItem { Title = "Employees", IconPath = "employees.png", TargetType = typeof(EmployeesPage) },
            new NavigationMenuItem { Title = "Shipping", IconPath = "shipping.png", TargetType = typeof(ShippingPage) },
            new NavigationMenuItem { Title = "Support", IconPath = "support.png", TargetType = typeof(SupportPage) },
            new NavigationMenuItem { Title = "About", IconPath = "about.png", TargetType = typeof(AboutPage) }
        };
    }
}
