/*
 * Builds the menu page from its XAML, binds it to a new RootMasterViewModel, and exposes the named
 * menu list publicly.
 */
using Xamarin.Forms;
using ArtGalleryCRM.Forms.ViewModels;

namespace ArtGalleryCRM.Forms.Views
{
    public partial class RootPageMaster : BasePage
    {
        public Telerik.XamarinForms.DataControls.RadListView ListView;

        public RootPageMaster()
        {
            InitializeComponent();

            BindingContext = new RootMasterViewModel();
            // Runs after InitializeComponent, which creates the named MenuItemsListView.
            ListView = MenuItemsListView;
        }
    }
}
