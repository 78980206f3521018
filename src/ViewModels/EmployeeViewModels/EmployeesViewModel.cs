/*
 * The employee list. ItemsViewModelBase loads and filters the items, and this class opens an
 * employee's page on tap, opens a blank edit page on "add", and searches by name.
 */
using System;
using System.Collections.ObjectModel;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Views.EmployeePages;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels.EmployeeViewModels
{
    public class EmployeesViewModel : ItemsViewModelBase<Employee>
    {
        public EmployeesViewModel() : base("Employees")
        {
        }

        public ObservableCollection<Employee> Employees => Items;

        /// <summary>
        /// This is a case-insensitive substring match, so "ann" matches "Joanne". A null Name gives
        /// null, and null &gt;= 0 is false, so such employees are hidden while a search is on.
        /// </summary>
        protected override bool Matches(Employee item, string searchText) => item.Name?.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0;

        protected override Page CreateDetailPage(Employee item) => new EmployeeDetailPage(new EmployeeDetailViewModel(item));

        protected override Page CreateEditPage() => new EmployeeEditPage();
    }
}
