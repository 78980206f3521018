/*
 * Employee record, a name and a photo address, kept by DataStore.
 */
namespace ArtGalleryCRM.Forms.Models
{
    public class Employee : ModelBase
    {
        public string Name { get => Get<string>(); set => Set(value); }

        public string PhotoUri { get => Get<string>(); set => Set(value); }
    }
}
