namespace ArtGalleryCRM.Forms.Services
{
    /// <summary>Who uses the app, as the support chat shows them.</summary>
    public class BrandManager
    {
        public ApplicationUser ApplicationUser { get; } = new ApplicationUser
        {
            Name = "Gallery Staff",
            AvatarImage = "https://artgallerycrm.example/images/staff-avatar.png"
        };
    }

    public class ApplicationUser
    {
        public string Name { get; set; }

        /// <summary>The avatar's absolute address.</summary>
        public string AvatarImage { get; set; }
    }
}
