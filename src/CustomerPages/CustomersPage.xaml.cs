/*
 * Code-behind for a XAML page derived from BasePage; its only logic is building the compiled XAML
 * layout at construction.
 */
using Telerik.XamarinForms.Primitives;
using Telerik.XamarinForms.DataControls;
using Telerik.XamarinForms.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ArtGalleryCRM.Forms.Views.CustomerPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomersPage : BasePage
    {
		public CustomersPage()
        {
			// Builds the page's visual tree from its XAML; without this call the page would show
			// no content.
			InitializeComponent();
        }
    }
}
