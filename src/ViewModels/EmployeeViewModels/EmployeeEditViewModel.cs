/*
 * Holds the employee that the edit page changes and passes it to EditViewModelBase as its Item.
 * The title reads "Edit Employee" unless IsNewEmployee is set true.
 */
using ArtGalleryCRM.Forms.Models;

namespace ArtGalleryCRM.Forms.ViewModels.EmployeeViewModels
{
    public class EmployeeEditViewModel : EditViewModelBase<Employee>
    {
        public EmployeeEditViewModel()
        {
            Title = "Edit Employee";
        }

        public Employee SelectedEmployee { get => Get<Employee>(); set => Set(value); }

        public bool IsNewEmployee
        {
            get => Get<bool>();
            set
            {
                Set(value);
                // Setting it back to false leaves the title at "New Employee".
                if (value)
                    Title = "New Employee";
            }
        }

        protected override Employee Item => SelectedEmployee;
    }
}
