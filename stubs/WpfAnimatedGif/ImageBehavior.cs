// Stand-in for the WpfAnimatedGif package (not served here): shows the image as it is, the first
// frame of an animated one.
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfAnimatedGif
{
    public static class ImageBehavior
    {
        public static void SetAnimatedSource(Image image, ImageSource value)
        {
            image.Source = value;
        }
    }
}
