/*
 * Scales an image by drawing it into a new bitmap of exactly the requested width and height,
 * ignoring the source aspect ratio. The extension overload defaults to high-quality bicubic
 * interpolation, and the other overload takes the mode explicitly. The caller owns the returned
 * bitmap and must dispose it.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ch.AlraBex.Lantaria.Events
{
    public static class ImageExtension
    {
        #region Public Methods

        public static Image ResizeImage(this Image image, int width, int height)
        {
            return ResizeImage(image, width, height, InterpolationMode.HighQualityBicubic);
        }

        public static Image ResizeImage(Image image, int width, int height, InterpolationMode interpolationMode)
        {
            var result = new Bitmap(width, height);

            using (var graphics = Graphics.FromImage(result))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.InterpolationMode = interpolationMode;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                graphics.DrawImage(image, 0, 0, width, height);
            }

            return result;
        }

        #endregion Public Methods
    }
}
