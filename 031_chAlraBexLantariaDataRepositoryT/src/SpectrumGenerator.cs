/*
 * Builds a synthetic spectrum. It generates a test waveform with WaveformGenerator and runs a real
 * forward Fourier transform on it. It then converts the real and imaginary parts of each bin to an
 * amplitude and a phase.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Data;
using MathNet.Numerics.Transformations;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
	public static class SpectrumGenerator
	{
		public static LantariaPolarValue[] GenerateSpectrum(ISamplingSettings samplingSettings, int spectrumLineCount, bool countFromZero = true)
		{
			// The waveform gets 2.56 points per spectrum line, rounded to an int, so 400 lines
			// give 1024 samples.
			int pointCount = Convert.ToInt32(spectrumLineCount * 2.56f);
			float[] rawWaveform = WaveformGenerator.GenerateRawWaveform(samplingSettings, pointCount);
			double[] samples = rawWaveform
				.Select(f => (double)f)
				.ToArray();

			double[] spectrumOutputReal;
			double[] spectrumOutputImaginary;

			var fourierTransformation = new RealFourierTransformation();
			fourierTransformation.TransformForward(samples, out spectrumOutputReal, out spectrumOutputImaginary);

			// With countFromZero, bin 0 is also kept, so 400 lines yield 401 values instead of
			// 400.
			int spectrumLength = countFromZero ? spectrumLineCount + 1 : spectrumLineCount;
			var spectrum = new LantariaPolarValue[spectrumLength];
			for (int i = 0; i < spectrumLength; i++)
			{
				// The amplitude is the magnitude of the complex bin, and Atan2 gives the phase in
				// radians within -π to π.
				var amp = (float)Math.Sqrt(spectrumOutputReal[i] * spectrumOutputReal[i] + spectrumOutputImaginary[i] * spectrumOutputImaginary[i]);
				var phase = (float)Math.Atan2(spectrumOutputImaginary[i], spectrumOutputReal[i]);
				spectrum[i] = new LantariaPolarValue(amp, phase);
			}

			return spectrum;
		}
	}
}
