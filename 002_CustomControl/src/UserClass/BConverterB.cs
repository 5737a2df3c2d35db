using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace CustomControl.UserClass
{
    /// <summary>
    /// Bitmap 转 WPF 图片源
    /// </summary>
    public static class BConverterB
    {
        /// <summary>
        /// The picture is copied through a PNG stream and loaded at once, so the result no longer
        /// needs the bitmap and is frozen for use as a shared DependencyProperty default.
        /// </summary>
        public static BitmapSource BitmapToBitmapSource(this System.Drawing.Bitmap bitmap)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
