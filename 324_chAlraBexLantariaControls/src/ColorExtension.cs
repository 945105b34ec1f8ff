using System.Drawing;

namespace ch.AlraBex.Lantaria.Controls
{
	internal static class ColorExtension
	{
		public static string ToHex(this Color color)
		{
			return string.Format("#{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
		}
	}
}
