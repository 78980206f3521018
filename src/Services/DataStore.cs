/*
 * Keeps the gallery's records in one SQLite file inside a data folder. The constructor creates the
 * folder, the file and the four tables as needed, then loads embedded CSV sample data when there
 * are no customers yet. Reads return new lists, and Save inserts or updates by key. The sample
 * orders' dates are all shifted by the same span so that they fall around today.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ArtGalleryCRM.Forms.Models;
using MiniExcelLibs;
using SQLite;

namespace ArtGalleryCRM.Forms.Services
{
    /// <summary>The gallery's customers, products, orders and employees, kept on the device in SQLite.</summary>
    public class DataStore
    {
        /// <summary>The day the sample orders' dates are written against; they are moved to lie around today.</summary>
        static readonly DateTime SampleDataDay = new DateTime(2026, 1, 10);

        readonly SQLiteConnection database;

        public DataStore(string folder)
        {
            Directory.CreateDirectory(folder);
            database = new SQLiteConnection(Path.Combine(folder, "ArtGalleryCRM.db3"));
            database.CreateTable<Customer>();
            database.CreateTable<Product>();
            database.CreateTable<Employee>();
            database.CreateTable<Order>();
            // The check looks only at the customer table, so a store that has customers is never
            // reseeded, whatever the other tables hold.
            if (database.Table<Customer>().Count() == 0)
                LoadSampleData();
        }

        /// <summary>The app's data folder; the ARTGALLERYCRM_DATA setting puts it elsewhere.</summary>
        public static string DataFolder =>
            Environment.GetEnvironmentVariable("ARTGALLERYCRM_DATA") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ArtGalleryCRM");

        public List<T> GetAll<T>() where T : ModelBase, new() => database.Table<T>().ToList();

        public T Get<T>(int id) where T : ModelBase, new() => database.Find<T>(id);

        public List<Order> GetCustomerOrders(int customerId) => database.Table<Order>().Where(o => o.CustomerId == customerId).ToList();

        /// <summary>Adds a new item or changes a stored one.</summary>
        public void Save(ModelBase item)
        {
            // An Id of 0 marks an item that was never stored, so the item is inserted and SQLite
            // assigns its key.
            if (item.Id == 0)
                database.Insert(item);
            else
                database.Update(item);
        }

        void LoadSampleData()
        {
            database.InsertAll(ReadSampleData<Customer>());
            database.InsertAll(ReadSampleData<Product>());
            database.InsertAll(ReadSampleData<Employee>());
            // Every order moves by the same span. For example, if today is 5 days after the sample
            // day, an order written 3 days before that day lands 2 days ago.
            var shift = DateTime.Today - SampleDataDay;
            database.InsertAll(ReadSampleData<Order>().Select(order => { order.OrderDate += shift; return order; }));
        }

        static IEnumerable<T> ReadSampleData<T>() where T : class, new()
        {
            // The resource name follows the type name, so Customer reads the Customers.csv
            // resource.
            var name = $"ArtGalleryCRM.Forms.Services.SampleData.{typeof(T).Name}s.csv";
            using (var stream = typeof(DataStore).Assembly.GetManifestResourceStream(name))
                return stream.Query<T>(excelType: ExcelType.CSV).ToList();
        }
    }
}
