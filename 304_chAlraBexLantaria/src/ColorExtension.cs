using System;
using System.Drawing;

namespace ch.AlraBex.Lantaria
{
	public static class ColorExtension
	{
		public static Color GetLighterColor(this Color color, float factor = 0.5f)
		{
			factor = Math.Max(0f, Math.Min(1f, factor));
			return Color.FromArgb(color.A, (int)Math.Round(color.R + (255 - color.R) * factor), (int)Math.Round(color.G + (255 - color.G) * factor), (int)Math.Round(color.B + (255 - color.B) * factor));
		}

		public static Color GetDarkerColor(this Color color, float factor = 0.5f)
		{
			factor = Math.Max(0f, Math.Min(1f, factor));
			return Color.FromArgb(color.A, (int)Math.Round(color.R * factor), (int)Math.Round(color.G * factor), (int)Math.Round(color.B * factor));
		}
	}
}
