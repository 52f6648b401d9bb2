using System;
using System.Drawing;

namespace ZENTANOR.DotNetDll.Drawing
{
    /// <summary>
    /// An image drawn at a place on a window; it owns the image and frees it on Dispose.
    /// </summary>
    public class ImageDrawTracked : IDisposable
    {
        public ImageDrawTracked(Image image, PointF location)
        {
            this.Image = image;
            this.Location = location;
        }

        public Image Image { get; private set; }

        public PointF Location { get; private set; }

        public void Dispose()
        {
            if (Image != null)
            {
                Image.Dispose();
                Image = null;
            }
        }
    }
}
