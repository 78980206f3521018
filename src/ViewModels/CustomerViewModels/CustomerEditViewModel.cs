/*
 * Edit view model for a customer. It uses the shared save-and-validate flow of EditViewModelBase,
 * and its title switches to the new-customer one when IsNewCustomer is set to true.
 */
using ArtGalleryCRM.Forms.Models;

namespace ArtGalleryCRM.Forms.ViewModels.CustomerViewModels
{
    public class CustomerEditViewModel : EditViewModelBase<Customer>
    {
        public CustomerEditViewModel()
        {
            Title = "Edit Customer";
        }

        public Customer SelectedCustomer { get => Get<Customer>(); set => Set(value); }

        public bool IsNewCustomer
        {
            get => Get<bool>();
            set
            {
                Set(value);
                if (value)
                    Title = "New Customer";
            }
        }

        protected override Customer Item => SelectedCustomer;
    }
}
