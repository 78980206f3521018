using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Telerik.XamarinForms.ConversationalUI;

using ArtGalleryCRM.Forms.ViewModels;

namespace ArtGalleryCRM.Forms.Views
{
    public partial class SupportPage : BasePage
    {
    }
}
