/*
 * Checks the orders grid, the order detail page, placing an order from a product, rejecting an
 * incomplete order and exporting to a spreadsheet. Grid rows come as one column-header row
 * followed by group headers and order rows. Export goes through a popup attached to the Export
 * button, and the written file is read back with MiniExcel. The store starts with 9 orders, which
 * several checks rely on.
 */
using System.IO;
using System.Linq;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Services;
using ArtGalleryCRM.Forms.Views.OrderPages;
using ArtGalleryCRM.Forms.Views.ProductPages;
using HeadlessPlatform;
using MiniExcelLibs;
using Telerik.Documents.SpreadsheetStreaming;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.DataGrid;
using Telerik.XamarinForms.Input;
using Telerik.XamarinForms.Primitives;
using Xamarin.Forms;
using Xunit;
using static ArtGalleryCRM.Forms.Tests.TestApp;

namespace ArtGalleryCRM.Forms.Tests
{
    public class OrderTests
    {
        [Fact]
        public void TheGridHoldsTheStoresOrdersGroupedByDeliveryService()
        {
            var page = Open<OrdersPage>("Orders");

            var rows = Find<RadDataGrid>(page).Single().Rows.Cast<View>().ToList();
            Assert.Equal(new[] { "Ordered", "Quantity", "Total", "Delivery", "City", "State", "Country" }, Texts(rows[0]));
            // One column-header row, three delivery-service headers and nine orders make 13 rows.
            Assert.Equal(1 + 3 + 9, rows.Count);
            // Group headers are the only bare Label rows and come in alphabetical order.
            Assert.Equal(new[] { "DHL", "FedEx", "UPS" }, rows.OfType<Label>().Select(header => header.Text));
            Assert.Equal("DHL", ((Label)rows[1]).Text);
        }

        [Fact]
        public void SelectingARowOpensThatOrdersPageWithItsProductCustomerAndEmployee()
        {
            var page = Open<OrdersPage>("Orders");
            var row = Find<RadDataGrid>(page).Single().Rows.Cast<View>().First(r => Texts(r).Contains("Berlin"));

            Tap(row);

            var orderPage = Assert.IsType<OrderDetailPage>(Shown);
            Assert.Contains("Marble Torso", Texts(orderPage));
            Assert.Contains("Ordered by Hannah Schmidt", Texts(orderPage));
            Assert.Contains("Sold by: Emma Laurent", Texts(orderPage));
        }

        [Fact]
        public void AnOrderPlacedFromAProductsPageIsStoredWithItsTotal()
        {
            TapRow(Find<RadListView>(Open<ProductsPage>("Products")).Single(), "Blue Abstraction");
            Toolbar(Shown, "order");
            var orderPage = Shown;
            var pickers = Find<Picker>(orderPage).ToList();
            // The pickers are taken by position; the check below ties the first picker's index 2
            // to customer 3 and the third's index 1 to employee 2, while the product comes from
            // the page the order started on.
            pickers[0].SelectedIndex = 2;
            pickers[2].SelectedIndex = 1;

            FillAndSave(("Quantity", "3"), ("DeliveryService", "UPS"), ("City", "Lyon"));

            Assert.NotSame(orderPage, Shown);
            var order = App.DataStore.GetAll<Order>().Single(o => o.City == "Lyon");
            // The total is the product's price times the quantity: 850 × 3 = 2550.
            Assert.Equal((2, 3, 2, 850m * 3), (order.ProductId, order.CustomerId, order.EmployeeId, order.TotalPrice));
        }

        [Fact]
        public void AnOrderWithNoCustomerIsNotSavedAndTheUserIsTold()
        {
            Toolbar(Open<OrdersPage>("Orders"), "add");
            var orderPage = Shown;

            FillAndSave(("City", "Lyon"));

            Assert.Same(orderPage, Shown);
            // All three missing links are named in one dialog, and the store keeps its 9 orders.
            Assert.Equal("Not saved: Please correct: Customer, Product, Employee", Platform.Dialogs.Single());
            Assert.Equal(9, App.DataStore.GetAll<Order>().Count);
        }

        [Theory]
        [InlineData(SpreadDocumentFormat.Xlsx, "Orders.xlsx", ExcelType.XLSX)]
        [InlineData(SpreadDocumentFormat.Csv, "Orders.csv", ExcelType.CSV)]
        public void ExportWritesAHeaderAndARowForEachOrder(SpreadDocumentFormat format, string fileName, ExcelType type)
        {
            var page = Open<OrdersPage>("Orders");
            var exportButton = Find<RadButton>(page).Single(b => b.Text == "Export");
            var popup = RadPopup.GetPopup(exportButton);

            exportButton.SendClicked();
            Assert.True(popup.IsOpen);
            // The popup's buttons are labelled with the format name in upper case, XLSX or CSV.
            Find<RadButton>(popup).Single(b => b.Text == format.ToString().ToUpperInvariant()).SendClicked();

            Assert.False(popup.IsOpen);
            var path = Path.Combine(DataStore.DataFolder, fileName);
            Assert.Contains(path, Platform.Dialogs.Single());
            // The first row of the file becomes the keys, so each order is read as a dictionary by
            // column name.
            var rows = MiniExcel.Query(path, useHeaderRow: true, excelType: type).Cast<System.Collections.Generic.IDictionary<string, object>>().ToList();
            Assert.Equal(9, rows.Count);
            Assert.Equal(new[] { "Ordered", "Quantity", "Total", "Delivery", "City", "State", "Country" }, rows[0].Keys);
            Assert.Equal("Boston", rows[0]["City"]);
        }
    }
}
