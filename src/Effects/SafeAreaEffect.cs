using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Effects
{
    /// <summary>Keeps a view inside the screen's safe area; the platform's half of the effect applies it.</summary>
    public class SafeAreaEffect : RoutingEffect
    {
        public SafeAreaEffect() : base("ArtGalleryCRM.SafeAreaEffect")
        {
        }
    }
}
