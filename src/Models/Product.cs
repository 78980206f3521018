/*
 * Gallery product record kept by DataStore. Each property raises PropertyChanged through
 * ObservableObject when its value changes.
 */
namespace ArtGalleryCRM.Forms.Models
{
    public class Product : ModelBase
    {
        public string Title { get => Get<string>(); set => Set(value); }

        public decimal Price { get => Get<decimal>(); set => Set(value); }

        public int InventoryCount { get => Get<int>(); set => Set(value); }

        public bool IsDiscontinued { get => Get<bool>(); set => Set(value); }

        public string Description { get => Get<string>(); set => Set(value); }

        public string PhotoUri { get => Get<string>(); set => Set(value); }
    }
}
