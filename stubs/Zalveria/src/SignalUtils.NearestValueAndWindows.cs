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

		private const double KaiserAlpha = 3.0 * Math.PI;

		private const double ExponentialDecay = 4.0;

		private static double BesselI0(double x)
		{
			double sum = 1.0;
			double term = 1.0;
			for (int k = 1; k < 50; k++)
			{
				term *= x / (2 * k);
				double t = term * term;
				sum += t;
				if (t < sum * 1e-16)
				{
					break;
				}
			}

			return sum;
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
				case TSignalWindowType.wtNuttall:
					return 0.355768 - 0.487396 * Math.Cos(x) + 0.144232 * Math.Cos(2 * x) - 0.012604 * Math.Cos(3 * x);
				case TSignalWindowType.wtKaiser:
					double r = 2.0 * i / (n - 1) - 1.0;
					return BesselI0(KaiserAlpha * Math.Sqrt(1 - r * r)) / BesselI0(KaiserAlpha);
				case TSignalWindowType.wtExponential:
					return Math.Exp(-ExponentialDecay * i / (n - 1));
				case TSignalWindowType.wtTriangular:
					return 1.0 - Math.Abs((i - (n - 1) / 2.0) / ((n - 1) / 2.0));
				default:
					return 1.0;
			}
		}
	}
}
