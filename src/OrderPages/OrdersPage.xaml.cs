/*
 * Lets the view model control grouping on this page's data grid by registering the page with it as
 * the grid view.
 */
using ArtGalleryCRM.Forms.Interfaces;
using ArtGalleryCRM.Forms.Views;
using ArtGalleryCRM.Forms.ViewModels.OrderViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Primitives;

namespace ArtGalleryCRM.Forms.Views.OrderPages
{
    public partial class OrdersPage : BasePage, IDataGridView
    {
        public OrdersPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates the XAML-named DataGrid that the
            // grouping methods use.
            ViewModel.DataGridView = this;
        }

        public void SetGroupDescriptor(Telerik.XamarinForms.Common.Data.GroupDescriptorBase groupDescriptor)
        {
            // Adds to any existing groups instead of replacing them, so call ClearGroupDescriptors
            // first for a single grouping.
            DataGrid.GroupDescriptors.Add(groupDescriptor);
        }

        public void ClearGroupDescriptors()
        {
            DataGrid.GroupDescriptors.Clear();
        }
    }
}
