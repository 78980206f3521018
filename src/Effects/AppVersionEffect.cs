using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Effects
{
    /// <summary>Shows the app's version in a label; the platform's half of the effect writes it.</summary>
    public class AppVersionEffect : RoutingEffect
    {
        public AppVersionEffect() : base("ArtGalleryCRM.AppVersionEffect")
        {
        }
    }
}
