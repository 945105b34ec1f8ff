// Stand-in for Arction LightningChart: the conversion between device-independent units and pixels
using System.Windows.Forms;

namespace Arction.WinForms.Charting
{
	public static class DpiHelper
	{
		private static float s_scale;

		private static float Scale
		{
			get
			{
				if (s_scale == 0f)
				{
					using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
					{
						s_scale = graphics.DpiX / 96f;
					}
				}
				return s_scale;
			}
		}

		public static float DipToPx(float value, bool horizontal)
		{
			return value * Scale;
		}

		public static double DipToPx(double value, bool horizontal)
		{
			return value * Scale;
		}

		public static float PxToDip(float value, bool horizontal)
		{
			return value / Scale;
		}
	}
}
