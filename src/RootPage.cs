/*
 * The app's main shell: a flyout menu beside a detail area. Tapping a menu row replaces the detail
 * with a fresh navigation page for that row's page type, and the first row is shown at start.
 */
using System;
using System.Linq;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.ViewModels;
using Telerik.XamarinForms.DataControls;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Views
{
    /// <summary>The main menu (RootPageMaster) beside the page chosen in it.</summary>
    public class RootPage : FlyoutPage
    {
        readonly RootPageMaster menu = new RootPageMaster();

        public RootPage()
        {
            Flyout = menu;
            menu.ListView.ItemTapped += ListView_ItemTapped;
            ShowPage(((RootMasterViewModel)menu.BindingContext).MenuItems.First());
        }

        void ListView_ItemTapped(object sender, ItemTapEventArgs e)
        {
            ShowPage((NavigationMenuItem)e.Item);
            // Closes the flyout once a choice is made.
            IsPresented = false;
        }

        void ShowPage(NavigationMenuItem item)
        {
            // Highlights only the chosen row; every other row goes transparent.
            foreach (var menuItem in ((RootMasterViewModel)menu.BindingContext).MenuItems)
                menuItem.RowBackgroundColor = menuItem == item ? (Color)Application.Current.Resources["GrayBackgroundColor"] : Color.Transparent;
            // TargetType needs a public parameterless constructor. A new instance is made on each
            // choice, so a page that is revisited starts over.
            Detail = new NavigationPage((Page)Activator.CreateInstance(item.TargetType));
        }
    }
}
