/*
 * Code-behind for a Xamarin.Forms page derived from BasePage, whose constructor only builds the
 * page's XAML layout.
 */
using Xamarin.Forms;
using ArtGalleryCRM.Forms.Views; 
using ArtGalleryCRM.Forms.ViewModels.EmployeeViewModels; 

namespace ArtGalleryCRM.Forms.Views.EmployeePages 
{ 
	public partial class EmployeesPage : BasePage
        {
                public EmployeesPage () 
                { 
                        // Builds the controls declared in the XAML, so named elements can be used
                        // only after this call.
                        InitializeComponent (); 
                } 
        }
}
