/*
 * View model of the customer list. It supplies the base class's detail-page and new-customer-page
 * factories, and applies the chosen grouping segment to the list view's own group descriptors.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ArtGalleryCRM.Forms.Models;
using ArtGalleryCRM.Forms.Views.CustomerPages;
using Telerik.XamarinForms.Common.Data;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels.CustomerViewModels
{
    public class CustomersViewModel : ItemsViewModelBase<Customer>
    {
        ObservableCollection<GroupDescriptorBase> groupDescriptors;

        public CustomersViewModel() : base("Customers")
        {
        }

        /// <summary>
        /// Another name for Items.
        /// </summary>
        public ObservableCollection<Customer> Customers => Items;

        /// <summary>The fields the list can be grouped by; the first groups nothing.</summary>
        public List<string> GroupingOptions { get; } = new List<string> { "None", "City", "State", "Country" };

        public int SelectedSegmentIndex
        {
            get => Get<int>();
            set
            {
                Set(value);
                ApplyGrouping();
            }
        }

        /// <summary>The list view's own group descriptors, handed over by its binding.</summary>
        public ObservableCollection<GroupDescriptorBase> GroupDescriptors
        {
            get => groupDescriptors;
            set
            {
                groupDescriptors = value;
                ApplyGrouping();
            }
        }

        protected override Page CreateDetailPage(Customer item) => new CustomerDetailPage(new CustomerDetailViewModel(item));

        protected override Page CreateEditPage() => new CustomerEditPage();

        /// <summary>
        /// Runs when either the segment index or the descriptors change, so grouping follows
        /// whichever is set last, and nothing is applied before the list hands its descriptors
        /// over. Index 0 clears the grouping; index 2, for example, groups by State.
        /// </summary>
        void ApplyGrouping()
        {
            if (GroupDescriptors == null)
                return;
            GroupDescriptors.Clear();
            if (SelectedSegmentIndex > 0)
                GroupDescriptors.Add(new PropertyGroupDescriptor { PropertyName = GroupingOptions[SelectedSegmentIndex] });
        }
    }
}
