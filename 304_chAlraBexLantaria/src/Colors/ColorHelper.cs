using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Colors
{
	public static partial class ColorHelper
	{
		public static System.Drawing.Color GetNextMostDifferentColor(this IEnumerable<System.Drawing.Color> usedColors, double delta, double luminosityRatio = 0.0)
		{
			if (delta <= 0.0)
			{
				throw new ArgumentOutOfRangeException(nameof(delta));
			}
			List<float> usedHues = (usedColors ?? Enumerable.Empty<System.Drawing.Color>()).Where(c => c.GetSaturation() > 0.1f).Select(c => c.GetHue()).ToList();
			double bestHue = 0.0;
			double bestDistance = -1.0;
			for (double hue = 0.0; hue < 360.0; hue += delta)
			{
				double distance = usedHues.Count == 0 ? 360.0 : usedHues.Min(h => HueDistance(hue, h));
				if (distance > bestDistance)
				{
					bestDistance = distance;
					bestHue = hue;
				}
			}
			System.Drawing.Color color = FromHsl(bestHue, 1.0, 0.5);
			return luminosityRatio > 0.0 ? color.EnsureOptimalLuminosity(luminosityRatio) : color;
		}

		public static System.Drawing.Color EnsureOptimalLuminosity(this System.Drawing.Color color, double luminosityRatio, double luminositySpan = 1.0)
		{
			double luminosity = 0.299 * color.R + 0.587 * color.G + 0.114 * color.B;
			double minimum = luminosityRatio * (1.0 - luminositySpan);
			double factor;
			if (luminosity > luminosityRatio)
			{
				factor = luminosityRatio / luminosity;
			}
			else if (luminosity < minimum && luminosity > 0.0)
			{
				factor = minimum / luminosity;
			}
			else
			{
				return color;
			}
			return System.Drawing.Color.FromArgb(color.A, Scale(color.R, factor), Scale(color.G, factor), Scale(color.B, factor));
		}

		private static int Scale(byte value, double factor)
		{
			return (int)Math.Max(0.0, Math.Min(255.0, Math.Round(value * factor)));
		}

		private static double HueDistance(double hueA, double hueB)
		{
			double distance = Math.Abs(hueA - hueB) % 360.0;
			return distance > 180.0 ? 360.0 - distance : distance;
		}

		private static System.Drawing.Color FromHsl(double hue, double saturation, double lightness)
		{
			double chroma = (1.0 - Math.Abs(2.0 * lightness - 1.0)) * saturation;
			double sector = hue / 60.0;
			double x = chroma * (1.0 - Math.Abs(sector % 2.0 - 1.0));
			double r = 0.0;
			double g = 0.0;
			double b = 0.0;
			switch ((int)sector)
			{
			case 0:
				r = chroma;
				g = x;
				break;
			case 1:
				r = x;
				g = chroma;
				break;
			case 2:
				g = chroma;
				b = x;
				break;
			case 3:
				g = x;
				b = chroma;
				break;
			case 4:
				r = x;
				b = chroma;
				break;
			default:
				r = chroma;
				b = x;
				break;
			}
			double m = lightness - chroma / 2.0;
			return System.Drawing.Color.FromArgb((int)Math.Round((r + m) * 255.0), (int)Math.Round((g + m) * 255.0), (int)Math.Round((b + m) * 255.0));
		}
	}
}
