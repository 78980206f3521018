using System;
using ArtGalleryCRM.Forms.Common;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Models
{
    /// <summary>A row of the main menu and the page it opens.</summary>
    public class NavigationMenuItem : ObservableObject
    {
        public string Title { get; set; }

        public string IconPath { get; set; }

        public Type TargetType { get; set; }

        public Color RowBackgroundColor { get => Get<Color>(); set => Set(value); }
    }
}
