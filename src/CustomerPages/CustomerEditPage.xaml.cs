/*
 * Page that hosts a data form for one customer: a new blank one when opened without an argument,
 * or otherwise the given customer, edited in place. It gives itself to its view model as the form
 * view, so the view model's save can commit the form, then registers text editors and binds the
 * form to the customer.
 */
using ArtGalleryCRM.Forms.Interfaces;
using ArtGalleryCRM.Forms.Models;
using Telerik.XamarinForms.Input;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views.CustomerPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerEditPage : BasePage, IDataFormView
    {
        public CustomerEditPage() : this(new Customer())
        {
            // Runs after the chained constructor, so the view model's title switches to the
            // new-customer one.
            ViewModel.IsNewCustomer = true;
        }

        public CustomerEditPage(Customer customer)
        {
            InitializeComponent();

            ViewModel.DataFormView = this;
            ViewModel.SelectedCustomer = customer;
            ViewModel.DataFormView.ConfigureDataFormEditors();
            DataForm.Source = ViewModel.SelectedCustomer;
        }

        public void ConfigureDataFormEditors()
        {
            // Names must match Customer property names.
            foreach (var property in new[] { "Name", "Street", "City", "State", "ZipCode", "Country" })
                DataForm.RegisterEditor(property, EditorType.TextEditor);
        }

        public void CommitChanges()
        {
            DataForm.CommitAll();
        }
    }
}
