/*
 * Shows one employee under the employee's name as the title. The toolbar's "edit" command pushes
 * an edit page for that same employee, and any other command string does nothing.
 */
using System.Windows.Input;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Views.EmployeePages;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels.EmployeeViewModels
{
    public class EmployeeDetailViewModel : PageViewModelBase
    {
        public EmployeeDetailViewModel(Employee employee)
        {
            SelectedEmployee = employee;
            Title = employee.Name;
            ToolbarCommand = new Command<string>(command => { if (command == "edit") Navigation.PushAsync(new EmployeeEditPage(SelectedEmployee)); });
        }

        public Employee SelectedEmployee { get; }

        public ICommand ToolbarCommand { get; }
    }
}
