/*
 * Converts a System.Drawing image to a WPF BitmapImage through an in-memory JPEG.
 */
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;

namespace ch.AlraBex.Lantaria.Wpf.Helper
{
	public static class ImageHelper
	{
		public static BitmapImage ConvertImageAsBitmapImage(this Image image)
		{
			using MemoryStream ms = new MemoryStream();
			image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
			var bitmap = new BitmapImage();

			bitmap.BeginInit();
			// Uses a byte copy because ms is disposed when the method returns.
			bitmap.StreamSource = new MemoryStream(ms.ToArray());
			bitmap.EndInit();

			return bitmap;
		}
	}
}
