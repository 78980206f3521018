// Stand-in for FFImageLoading's CachedImage, which NuGet does not serve here: an Image with the
// members the app sets; loading, caching and transforming the pixels are the renderer's work.
using System.Collections.Generic;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public ImageSource LoadingPlaceholder { get; set; }

        public ImageSource ErrorPlaceholder { get; set; }

        public double DownsampleWidth { get; set; }

        public double DownsampleHeight { get; set; }

        public List<ITransformation> Transformations { get; set; } = new List<ITransformation>();
    }
}

namespace FFImageLoading.Work
{
    public interface ITransformation
    {
    }
}
