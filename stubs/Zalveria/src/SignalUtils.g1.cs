// Stand-in for the Zalveria signal library routines in Zalveria.Signal.Units.SignalUtils: nearest value search and window coefficients.
using System;
using JalraVik;

namespace Zalveria.Signal.Units
{
	public static partial class SignalUtils
	{
		public static int FindNearest(TVec vec, double value)
		{
			double[] values = vec.Values;
			int index = -1;
			double distance = double.MaxValue;
			for (int i = 0; i < values.Length; i++)
			{
				double d = Math.Abs(values[i] - value);
				if (d < distance)
				{
					distance = d;
					index = i;
				}
			}

			return index;
		}

		internal static double WindowWeight(TSignalWindowType windowType, int i, int n)
		{
			if (n < 2)
			{
				return 1.0;
			}

			double x = 2 * Math.PI * i / (n - 1);
			switch (windowType)
			{
				case TSignalWindowType.wtHanning:
					return 0.5 * (1 - Math.Cos(x));
				case TSignalWindowType.wtHamming:
					return 0.54 - 0.46 * Math.Cos(x);
				case TSignalWindowType.wtFlatTop:
					return 0.21557895 - 0.41663158 * Math.Cos(x) + 0.277263158 * Math.Cos(2 * x) - 0.083578947 * Math.Cos(3 * x) + 0.006947368 * Math.Cos(4 * x);
				case TSignalWindowType.wtBlackman:
					return 0.42 - 0.5 * Math.Cos(x) + 0.08 * Math.Cos(2 * x);
				case TSignalWindowType.wtBlackmanHarris:
					return 0.35875 - 0.48829 * Math.Cos(x) + 0.14128 * Math.Cos(2 * x) - 0.01168 * Math.Cos(3 * x);
				default:
					return 1.0;
			}
		}
	}
}
