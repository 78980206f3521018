using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Telerik.XamarinForms.ConversationalUI;

using ArtGalleryCRM.Forms.ViewModels;

namespace ArtGalleryCRM.Forms.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SupportPage : BasePage
    {
        public SupportPage()
        {
            // Loads the compiled layout; named controls stay null until this runs.
            InitializeComponent();
        }
    }
}
