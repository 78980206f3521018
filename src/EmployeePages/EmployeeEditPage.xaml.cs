/*
 * Page that hosts a data form for one employee: a new blank one when opened without an argument,
 * or otherwise the given employee, edited in place. It gives itself to its view model as the form
 * view, then registers editors and binds the form to the employee.
 */
using ArtGalleryCRM.Forms.Interfaces;
using ArtGalleryCRM.Forms.Models;
using Telerik.XamarinForms.Input;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views.EmployeePages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmployeeEditPage : BasePage, IDataFormView
    {
        public EmployeeEditPage() : this(new Employee())
        {
            // Runs after the chained constructor has set everything up, so the view model is
            // marked as holding a new employee.
            ViewModel.IsNewEmployee = true;
        }

        public EmployeeEditPage(Employee employee)
        {
            InitializeComponent();

            ViewModel.DataFormView = this;
            ViewModel.SelectedEmployee = employee;
            ViewModel.DataFormView.ConfigureDataFormEditors();
            DataForm.Source = ViewModel.SelectedEmployee;
        }

        public void ConfigureDataFormEditors()
        {
            // Names must match Employee property names.
            DataForm.RegisterEditor("Name", EditorType.TextEditor);
            DataForm.RegisterEditor("PhotoUri", EditorType.TextEditor);
        }

        public void CommitChanges()
        {
            DataForm.CommitAll();
        }
    }
}
