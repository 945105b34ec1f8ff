// Stand-in for the older Math.NET signal generator: hands on to MathNet.Numerics' sine generation.
using System.Numerics;
using MathNet.Numerics;

namespace MathNet.SignalProcessing.DataSources
{
	public static class SignalGenerator
	{
		public static Complex[] Sine(double sampleRate, double frequency, double phase, double amplitude, int length)
		{
			double[] values = Generate.Sinusoidal(length, sampleRate, frequency, amplitude, mean: 0.0, phase: phase);
			Complex[] samples = new Complex[length];
			for (int i = 0; i < length; i++)
			{
				samples[i] = new Complex(values[i], 0.0);
			}
			return samples;
		}
	}
}
