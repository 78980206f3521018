/*
 * Customer record that DataStore keeps in SQLite. Each property stores its value through
 * ObservableObject, so an edit notifies bound views.
 */
namespace ArtGalleryCRM.Forms.Models
{
    public class Customer : ModelBase
    {
        public string Name { get => Get<string>(); set => Set(value); }

        public string Street { get => Get<string>(); set => Set(value); }

        public string City { get => Get<string>(); set => Set(value); }

        public string State { get => Get<string>(); set => Set(value); }

        public string ZipCode { get => Get<string>(); set => Set(value); }

        public string Country { get => Get<string>(); set => Set(value); }
    }
}
