using Telerik.XamarinForms.Common.Data;

namespace ArtGalleryCRM.Forms.Interfaces
{
    /// <summary>What a view model may ask of a page that shows a data grid.</summary>
    public interface IDataGridView
    {
        void SetGroupDescriptor(GroupDescriptorBase groupDescriptor);

        void ClearGroupDescriptors();
    }
}
