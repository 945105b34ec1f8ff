using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Colors
{
	public static partial class ColorHelper
	{
		public static System.Drawing.Color GenerateNewColor(IEnumerable<System.Drawing.Color> usedColors)
		{
			List<System.Drawing.Color> used = (usedColors ?? Enumerable.Empty<System.Drawing.Color>()).ToList();
			if (used.TryGetNextPredefinedColor(out System.Drawing.Color color))
			{
				return color;
			}
			return used.GetNextMostDifferentColor(3.4, 210.0);
		}

		public static List<System.Drawing.Color> GenerateNewColors(int count, IEnumerable<System.Drawing.Color> usedColors)
		{
			List<System.Drawing.Color> used = (usedColors ?? Enumerable.Empty<System.Drawing.Color>()).ToList();
			List<System.Drawing.Color> colors = new List<System.Drawing.Color>();
			for (int i = 0; i < count; i++)
			{
				System.Drawing.Color color = GenerateNewColor(used);
				used.Add(color);
				colors.Add(color);
			}
			return colors;
		}
	}
}
