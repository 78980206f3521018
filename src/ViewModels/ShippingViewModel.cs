/*
 * Builds one calendar appointment per stored order, lasting an hour from its order date. Each is
 * titled with the product and customer found by id and detailed with the delivery service and
 * destination. It also picks the date the calendar opens on. The work runs synchronously, and the
 * returned task is already complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ArtGalleryCRM.Forms.Models;
using Telerik.XamarinForms.Input;

namespace ArtGalleryCRM.Forms.ViewModels
{
    /// <summary>The orders' shipments on a calendar: each order ships on its order date.</summary>
    public class ShippingViewModel : PageViewModelBase
    {
        public ShippingViewModel()
        {
            Title = "Shipping";
        }

        public List<Appointment> ShippingAppointments { get => Get<List<Appointment>>(); private set => Set(value); }

        public DateTime CalendarDisplayDate { get => Get<DateTime>(); private set => Set(value); }

        public Task LoadShippingDataAsync()
        {
            IsBusyMessage = "Loading shipments...";
            IsBusy = true;
            // Keying by id makes each order's lookup a single dictionary access. ToDictionary
            // throws if two products or two customers share an id.
            var products = App.DataStore.GetAll<Product>().ToDictionary(p => p.Id);
            var customers = App.DataStore.GetAll<Customer>().ToDictionary(c => c.Id);
            // A product or customer that is missing interpolates as an empty string, giving a
            // title such as " for Ann".
            ShippingAppointments = App.DataStore.GetAll<Order>().Select(order => new Appointment
            {
                StartDate = order.OrderDate,
                EndDate = order.OrderDate.AddHours(1),
                Title = $"{(products.TryGetValue(order.ProductId, out var product) ? product.Title : null)} for {(customers.TryGetValue(order.CustomerId, out var customer) ? customer.Name : null)}",
                Detail = $"{order.DeliveryService} to {order.City}, {order.Country}"
            }).ToList();
            // Opens on the first day from today that holds a shipment, else on the last one.
            var days = ShippingAppointments.Select(a => a.StartDate.Date).OrderBy(d => d).ToList();
            // For example, if today is the 10th and shipments fall on the 3rd, 12th and 20th, it
            // opens on the 12th. With shipments only on the 3rd and 5th, it opens on the 5th. With
            // no orders, it opens on today.
            CalendarDisplayDate = days.Where(d => d >= DateTime.Today).Concat(Enumerable.Reverse(days)).DefaultIfEmpty(DateTime.Today).First();
            IsBusy = false;
            return Task.CompletedTask;
        }
    }
}
