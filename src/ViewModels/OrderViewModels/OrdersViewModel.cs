/*
 * Shows the orders in a grid. Selecting a row opens that order, and after every load the grid is
 * regrouped by delivery service. A popup exports the listed orders to an XLSX or CSV file in the
 * app's data folder. The page supplies DataGridView; until it does, the null checks skip the
 * grouping.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using ArtGalleryCRM.Forms.Interfaces;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Services;
using ArtGalleryCRM.Forms.Views.OrderPages;
using Telerik.Documents.SpreadsheetStreaming;
using Telerik.XamarinForms.Common.Data;
using Telerik.XamarinForms.DataGrid;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels.OrderViewModels
{
    public class OrdersViewModel : ItemsViewModelBase<Order>
    {
        /// <summary>The grid's column headers, as the export writes them.</summary>
        static readonly string[] ExportColumns = { "Ordered", "Quantity", "Total", "Delivery", "City", "State", "Country" };

        IDataGridView dataGridView;

        public OrdersViewModel() : base("Orders")
        {
            SelectionChangedCommand = new Command<DataGridSelectionChangedEventArgs>(e =>
            {
                // Only the first newly selected row is opened. A change that only deselects has no
                // added items and opens nothing.
                if (e.AddedItems.FirstOrDefault() is Order order)
                    Navigation.PushAsync(CreateDetailPage(order));
            });
            TogglePopupCommand = new Command(() => IsPopupOpen = !IsPopupOpen);
            SpreadsheetExportCommand = new Command<SpreadDocumentFormat>(Export);
        }

        public ObservableCollection<Order> Orders => Items;

        /// <summary>The page's grid, which the orders are grouped in when they load.</summary>
        public IDataGridView DataGridView
        {
            get => dataGridView;
            // Grouping runs here as well as after each load, so it is applied whichever of the two
            // comes first.
            set
            {
                dataGridView = value;
                OnItemsLoaded();
            }
        }

        public bool IsPopupOpen { get => Get<bool>(); set => Set(value); }

        public ICommand SelectionChangedCommand { get; }

        public ICommand TogglePopupCommand { get; }

        public ICommand SpreadsheetExportCommand { get; }

        protected override Page CreateDetailPage(Order item) => new OrderDetailPage(new OrderDetailViewModel(item));

        protected override Page CreateEditPage() => new OrderEditPage();

        protected override void OnItemsLoaded()
        {
            // Cleared first so that repeated loads and repeated grid assignments do not stack a
            // second group descriptor on the first.
            DataGridView?.ClearGroupDescriptors();
            DataGridView?.SetGroupDescriptor(new PropertyGroupDescriptor { PropertyName = nameof(Order.DeliveryService) });
        }

        /// <summary>Writes every order, under a header row of the grid's columns, to a file in the app's data folder.</summary>
        async void Export(SpreadDocumentFormat format)
        {
            // Any format other than Xlsx is written as Orders.csv. Each export replaces the last
            // one, because File.Create truncates an existing file.
            var path = Path.Combine(DataStore.DataFolder, format == SpreadDocumentFormat.Xlsx ? "Orders.xlsx" : "Orders.csv");
            using (var stream = File.Create(path))
            {
                // Orders holds only the items that match SearchText, so an active search narrows
                // the export too. The values are in the same order as ExportColumns.
                var rows = Orders.Select(o => new object[] { o.OrderDate, o.Quantity, o.TotalPrice, o.DeliveryService, o.City, o.State, o.Country });
                SpreadExporter.Export(stream, format, ExportColumns, rows);
            }
            // The popup closes only after the file has been written and the stream disposed.
            IsPopupOpen = false;
            await ShowMessageAsync("Export", $"The orders were exported to {path}");
        }
    }
}
