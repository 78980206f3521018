/*
 * Shared base of stored models. It has an auto-incremented integer key that stays 0 until the item
 * is first inserted.
 */
using ArtGalleryCRM.Forms.Common;
using SQLite;

namespace ArtGalleryCRM.Forms.Models
{
    public abstract class ModelBase : ObservableObject
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get => Get<int>(); set => Set(value); }
    }
}
