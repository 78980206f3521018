namespace ArtGalleryCRM.Forms.Interfaces
{
    /// <summary>What a view model may ask of a page that shows a data form.</summary>
    public interface IDataFormView
    {
        void ConfigureDataFormEditors();

        void CommitChanges();
    }
}
