/*
 * An image source with a width and height for an image column; the constructor takes width before
 * height.
 */
namespace SocketListner.Core.Models
{
    public class ImageProperties
    {
        public string imageSource { get; set; }
        public int height { get; set; }
        public int width { get; set; }
        public ImageProperties(string _imageSource, int _width, int _height)
        {
            imageSource = _imageSource;
            width = _width;
            height = _height;
        }
    }
}
