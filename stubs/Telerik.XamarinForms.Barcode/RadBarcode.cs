// Stand-in for Telerik UI for Xamarin's RadBarcode, which NuGet does not serve: it holds the value and
// the symbology; drawing the code is the renderer's work.
using Xamarin.Forms;

namespace Telerik.XamarinForms.Barcode
{
    public abstract class SymbologyBase
    {
    }

    public class QRCode : SymbologyBase
    {
    }

    public class RadBarcode : View
    {
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(RadBarcode));

        public string Value { get => (string)GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        public SymbologyBase Symbology { get; set; }

        public Color ForegroundColor { get; set; }
    }
}
