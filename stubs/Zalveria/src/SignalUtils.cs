// Stand-in for the Zalveria signal library routines in Zalveria.Signal.Units.SignalUtils.
using System;
using System.Numerics;
using JalraVik;
using MathNet.Numerics.IntegralTransforms;

namespace Zalveria.Signal.Units
{
	public static partial class SignalUtils
	{
		public static void Integrate(TVec src, TVec dst, ref TIntegrateState state, double dt)
		{
			double[] values = src.Values;
			var result = new double[values.Length];
			double previousInput = state.StartR1;
			double sum = 0;
			for (int i = 0; i < values.Length; i++)
			{
				sum += dt * (values[i] + previousInput) / 2.0;
				result[i] = sum;
				state.StartR2 = previousInput;
				previousInput = values[i];
			}

			state.StartR1 = previousInput;
			dst.CopyFromArray(result);
		}

		public static TVec Hilbert(TVec vec)
		{
			int n = vec.Length;
			var spectrum = new Complex[n];
			for (int i = 0; i < n; i++)
			{
				spectrum[i] = vec.Complex ? new Complex(vec.CValues[i].Real, 0) : new Complex(vec.Values[i], 0);
			}

			Fourier.Forward(spectrum, FourierOptions.Matlab);
			for (int i = 1; i < n; i++)
			{
				if (i < (n + 1) / 2)
				{
					spectrum[i] *= 2;
				}
				else if (n % 2 != 0 || i != n / 2)
				{
					spectrum[i] = Complex.Zero;
				}
			}

			Fourier.Inverse(spectrum, FourierOptions.Matlab);
			vec.CopyFromArray(spectrum);
			return vec;
		}

		public static TVec Hanning(TVec vec, TSignalWindowMode windowMode, int index, int length)
		{
			double[] values = (double[])vec.Values.Clone();
			int denominator = windowMode == TSignalWindowMode.wmPeriodic ? length : length - 1;
			for (int i = 0; i < length; i++)
			{
				double weight = denominator > 0 ? 0.5 * (1 - Math.Cos(2 * Math.PI * i / denominator)) : 1.0;
				values[index + i] *= weight;
			}

			var result = new TVec();
			result.CopyFromArray(values);
			return result;
		}

		public static double RmsOfSpectrum(TVec spectrum, TSpectrumType spectrumType, bool isHalfSpectrum, int index, int length)
		{
			double sum = 0;
			for (int i = index; i < index + length; i++)
			{
				double value = spectrum.Values[i];
				double power = spectrumType == TSpectrumType.spPower ? value : value * value;
				sum += i == 0 ? power : power / 2.0;
			}

			return Math.Sqrt(sum);
		}

		public static void RemoveDC(TVec vec)
		{
			double mean = vec.Length > 0 ? vec.Sum() / vec.Length : 0;
			for (int i = 0; i < vec.Values.Length; i++)
			{
				vec.Values[i] -= mean;
			}
		}

		public static void IirInitBQ(TVec coefficients, ref TIirState state, bool complex)
		{
			state.Coefficients = (double[])coefficients.Values.Clone();
			state.Delays = new double[(state.Coefficients.Length / 6) * 2];
		}

		public static void IirFilter(TVec src, TVec dst, ref TIirState state)
		{
			double[] values = (double[])src.Values.Clone();
			int sections = state.Coefficients.Length / 6;
			for (int n = 0; n < values.Length; n++)
			{
				double x = values[n];
				for (int s = 0; s < sections; s++)
				{
					int c = s * 6;
					double a0 = state.Coefficients[c + 3];
					double b0 = state.Coefficients[c] / a0;
					double b1 = state.Coefficients[c + 1] / a0;
					double b2 = state.Coefficients[c + 2] / a0;
					double a1 = state.Coefficients[c + 4] / a0;
					double a2 = state.Coefficients[c + 5] / a0;
					double y = b0 * x + state.Delays[2 * s];
					state.Delays[2 * s] = b1 * x - a1 * y + state.Delays[2 * s + 1];
					state.Delays[2 * s + 1] = b2 * x - a2 * y;
					x = y;
				}

				values[n] = x;
			}

			dst.CopyFromArray(values);
		}

		public static void IirFree(ref TIirState state)
		{
			state.Coefficients = null;
			state.Delays = null;
		}
	}
}
