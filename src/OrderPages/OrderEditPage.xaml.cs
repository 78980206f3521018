/*
 * Page that hosts a data form for one order, as the customer edit page does for customers. It
 * gives itself to the view model as the form view, chooses each property's editor, and binds the
 * form to the order.
 */
using ArtGalleryCRM.Forms.Interfaces;
using ArtGalleryCRM.Forms.Models;
using Telerik.XamarinForms.Input;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views.OrderPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderEditPage : BasePage, IDataFormView
    {
        public OrderEditPage() : this(new Order())
        {
        }

        /// <summary>Edits the order; one not yet stored is placed, with whatever customer or product it names.</summary>
        public OrderEditPage(Order order)
        {
            InitializeComponent();

            // An Id of 0 means the order is not yet stored, so only a new order gets today's date
            // and a quantity of 1; a stored order keeps its values.
            if (order.Id == 0)
            {
                order.OrderDate = System.DateTime.Today;
                order.Quantity = 1;
            }
            ViewModel.DataFormView = this;
            ViewModel.SelectedOrder = order;
            ViewModel.DataFormView.ConfigureDataFormEditors();
            DataForm.Source = ViewModel.SelectedOrder;
        }

        public void ConfigureDataFormEditors()
        {
            // Names must match Order property names.
            DataForm.RegisterEditor("OrderDate", EditorType.DateEditor);
            // An integer editor, so Quantity is entered as a whole number.
            DataForm.RegisterEditor("Quantity", EditorType.IntegerEditor);
            foreach (var property in new[] { "DeliveryService", "Street", "City", "State", "ZipCode", "Country", "Notes" })
                DataForm.RegisterEditor(property, EditorType.TextEditor);
        }

        public void CommitChanges()
        {
            DataForm.CommitAll();
        }
    }
}
