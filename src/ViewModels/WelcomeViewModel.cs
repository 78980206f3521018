/*
 * Gives the welcome page its cards, one for each area of the app except About. It also provides a
 * command that replaces the whole main page with RootPage, which leaves no welcome page beneath to
 * go back to.
 */
using System.Collections.Generic;
using System.Windows.Input;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Views;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels
{
    public class WelcomeViewModel : PageViewModelBase
    {
        public WelcomeViewModel()
        {
            Title = "Welcome";
            GetStartedCommand = new Command(() => Application.Current.MainPage = new RootPage());
        }

        /// <summary>
        /// Six cards, with none for About, which does appear in the menu.
        /// </summary>
        public List<WelcomeCard> WelcomeCards { get; } = new List<WelcomeCard>
        {
            new WelcomeCard { Title = "Customers", Subtitle = "Keep your customers, group them and see what each has ordered.", IconSource = "customers.png" },
            new WelcomeCard { Title = "Products", Subtitle = "Find the gallery's works, with their photos, prices and stock.", IconSource = "products.png" },
            new WelcomeCard { Title = "Orders", Subtitle = "Place and follow orders, and export them to XLSX or CSV.", IconSource = "orders.png" },
            new WelcomeCard { Title = "Employees", Subtitle = "See who works at the gallery.", IconSource = "employees.png" },
            new WelcomeCard { Title = "Shipping", Subtitle = "See on a calendar when each order ships.", IconSource = "shipping.png" },
            new WelcomeCard { Title = "Support", Subtitle = "Chat with the support bot whenever you need help.", IconSource = "support.png" }
        };

        public ICommand GetStartedCommand { get; }
    }
}
