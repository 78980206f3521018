/*
 * Plain card data with a title, subtitle and icon; its properties raise no change notifications.
 */
namespace ArtGalleryCRM.Forms.Models
{
    public class WelcomeCard
    {
        public string Title { get; set; }

        public string Subtitle { get; set; }

        public string IconSource { get; set; }
    }
}
