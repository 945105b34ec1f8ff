using System.Drawing;
using ch.AlraBex.Lantaria.Events;

namespace ch.AlraBex.Lantaria;

public static class ImageExtension
{
	public static Image Resize(this Image image, int width, int height)
	{
		return image.ResizeImage(width, height);
	}
}
