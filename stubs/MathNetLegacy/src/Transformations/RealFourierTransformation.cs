// Stand-in for the older Math.NET real Fourier transformation: hands on to MathNet.Numerics' Fourier transform.
using System.Numerics;
using MathNet.Numerics.IntegralTransforms;

namespace MathNet.Numerics.Transformations
{
	public class RealFourierTransformation
	{
		public void TransformForward(double[] samples, out double[] fftReal, out double[] fftImag)
		{
			Complex[] bins = new Complex[samples.Length];
			for (int i = 0; i < samples.Length; i++)
			{
				bins[i] = new Complex(samples[i], 0.0);
			}
			Fourier.Forward(bins, FourierOptions.Default);
			fftReal = new double[bins.Length];
			fftImag = new double[bins.Length];
			for (int i = 0; i < bins.Length; i++)
			{
				fftReal[i] = bins[i].Real;
				fftImag[i] = bins[i].Imaginary;
			}
		}
	}
}
