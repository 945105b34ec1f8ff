using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Colors
{
	public static partial class ColorHelper
	{
		private static readonly System.Drawing.Color[] _predefinedColors =
		{
			System.Drawing.Color.FromArgb(31, 119, 180),
			System.Drawing.Color.FromArgb(255, 127, 14),
			System.Drawing.Color.FromArgb(44, 160, 44),
			System.Drawing.Color.FromArgb(214, 39, 40),
			System.Drawing.Color.FromArgb(148, 103, 189),
			System.Drawing.Color.FromArgb(140, 86, 75),
			System.Drawing.Color.FromArgb(227, 119, 194),
			System.Drawing.Color.FromArgb(127, 127, 127),
			System.Drawing.Color.FromArgb(188, 189, 34),
			System.Drawing.Color.FromArgb(23, 190, 207)
		};

		public static bool TryGetNextPredefinedColor(this IEnumerable<System.Drawing.Color> usedColors, out System.Drawing.Color color)
		{
			HashSet<int> usedArgbValues = new HashSet<int>(usedColors.Select(c => c.ToArgb()));
			foreach (System.Drawing.Color predefinedColor in _predefinedColors)
			{
				if (!usedArgbValues.Contains(predefinedColor.ToArgb()))
				{
					color = predefinedColor;
					return true;
				}
			}
			color = System.Drawing.Color.Empty;
			return false;
		}
	}
}
