// Stand-in for FFImageLoading's CircleTransformation, which NuGet does not serve here: it marks an
// image to be cut to a circle; cutting the pixels is the renderer's work.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class CircleTransformation : ITransformation
    {
    }
}
