/*
 * Order record kept by DataStore: date, quantity, price, delivery address and notes, plus the
 * integer ids of its product, customer and employee.
 */
using System;

namespace ArtGalleryCRM.Forms.Models
{
    public class Order : ModelBase
    {
        public DateTime OrderDate { get => Get<DateTime>(); set => Set(value); }

        public int Quantity { get => Get<int>(); set => Set(value); }

        public decimal TotalPrice { get => Get<decimal>(); set => Set(value); }

        public string DeliveryService { get => Get<string>(); set => Set(value); }

        public string Street { get => Get<string>(); set => Set(value); }

        public string City { get => Get<string>(); set => Set(value); }

        public string State { get => Get<string>(); set => Set(value); }

        public string ZipCode { get => Get<string>(); set => Set(value); }

        public string Country { get => Get<string>(); set => Set(value); }

        public string Notes { get => Get<string>(); set => Set(value); }

        public int ProductId { get => Get<int>(); set => Set(value); }

        /// <summary>
        /// Refers to a Customer's Id. GetCustomerOrders filters on this field, and a customer's
        /// detail page sets it on a new order.
        /// </summary>
        public int CustomerId { get => Get<int>(); set => Set(value); }

        public int EmployeeId { get => Get<int>(); set => Set(value); }
    }
}
