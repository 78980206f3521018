/*
 * Checks that the shipping calendar holds one appointment per stored order and picks up an order
 * saved later once the page appears again.
 */
using System;
using System.Linq;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Views;
using Telerik.XamarinForms.Input;
using Xunit;
using static ArtGalleryCRM.Forms.Tests.TestApp;

namespace ArtGalleryCRM.Forms.Tests
{
    public class ShippingTests
    {
        [Fact]
        public void TheCalendarHoldsAShipmentForEachOrderOnItsDayAndANewOrderWhenThePageAppearsAgain()
        {
            var page = Open<ShippingPage>("Shipping");
            var calendar = Find<RadCalendar>(page).Single();

            var orders = App.DataStore.GetAll<Order>();
            // Appointments follow the store's order, one per order, on its order date with the
            // time dropped.
            Assert.Equal(orders.Select(o => o.OrderDate.Date), calendar.AppointmentsSource.Select(a => a.StartDate.Date));
            Assert.Contains(calendar.VisibleAppointments, a => a.Title == "Bronze Heron for Sofia Alvarez" && a.Detail == "DHL to Madrid, Spain");
            Assert.Equal(DateTime.Today, calendar.DisplayDate);
            Assert.Contains("Bronze Heron for Sofia Alvarez", Texts(page));

            // Saved straight to the store, so only reloading the page can show it.
            App.DataStore.Save(new Order { OrderDate = DateTime.Today.AddDays(1), ProductId = 1, CustomerId = 2, DeliveryService = "UPS" });
            page.SendDisappearing();
            page.SendAppearing();

            // The title is built as product title, then for, then customer name.
            Assert.Contains(calendar.AppointmentsSource, a => a.Title == "Harbor at Dawn for Marco Rossi" && a.StartDate == DateTime.Today.AddDays(1));
        }
    }
}
