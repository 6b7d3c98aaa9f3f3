using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DrareRex
{
    public static class ImageHelper
    {
        /// <summary>
        /// The image is loaded at once, so it stays valid after the bitmap is disposed.
        /// </summary>
        public static ImageSource BitmapToImageSource(System.Drawing.Bitmap bitmap, ImageFormat format)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                bitmap.Save(memory, format);
                memory.Position = 0;

                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = memory;
                image.EndInit();

                return image;
            }
        }
    }
}
