using System.Drawing;
using System.Drawing.Drawing2D;

namespace ch.AlraBex.Lantaria;

public static class ImageExtension
{
	public static Image Resize(this Image image, int width, int height)
	{
		if (image == null)
		{
			throw new ArgumentNullException(nameof(image));
		}
		Bitmap bitmap = new Bitmap(width, height);
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.DrawImage(image, 0, 0, width, height);
		}
		return bitmap;
	}
}
