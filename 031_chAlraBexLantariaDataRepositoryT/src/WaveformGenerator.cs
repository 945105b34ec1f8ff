/*
 * Synthesizes a test waveform as the sum of two fixed-frequency sines sampled at the rate from the
 * sampling settings. The sine amplitudes are drawn at random once, in the static constructor, so
 * every call in a process uses the same components. A noise term is then added to each sample in
 * proportion to that sample's value.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Data;
using MathNet.Numerics;
using MathNet.SignalProcessing.DataSources;

namespace ch.AlraBex.Lantaria.DataRepository.Tools
{
	public static class WaveformGenerator
	{
		private const float NOISE_AMPLITUDE = 0;

		private static readonly LantariaPhasorValue[] m_waveformComponents;

		static WaveformGenerator()
		{
			var random = new Random();
			// Next(300, 500) excludes 500, so each amplitude lies between 3.00 and 4.99 in steps
			// of 0.01; both phases are 0.
			m_waveformComponents = new[]
			                       {
				                       new LantariaPhasorValue((float)random.Next(300, 500) / 100, 0, 500.56f), 
				                       new LantariaPhasorValue((float)random.Next(300, 500) / 100, 0, 2364.27f)
			                       };
		}


		public static float[] GenerateRawWaveform(ISamplingSettings samplingSettings, int pointCount)
		{
			// The buffer starts as pointCount zeros, and each sine component is added into it.
			var waveform = Enumerable.Repeat(default(float), pointCount)
				.ToArray();

			foreach (var sineRawValues in m_waveformComponents.Select(component => SignalGenerator.Sine(samplingSettings.Rate, component.Frequency, component.Phase, component.Amplitude, pointCount)))
			{
				for (int i = 0; i < sineRawValues.Length; i++)
				{
					// Only the real part of each complex sample from the sine generator is kept.
					waveform[i] += (float)sineRawValues[i].Real;
				}
			}

			var random = new Random();
			for (int i = 0; i < pointCount; i++)
			{
				// The noise is relative to each sample, in the range of plus or minus
				// NOISE_AMPLITUDE times its value.
				waveform[i] += ((float)random.NextDouble() * 2 - 1) * waveform[i] * NOISE_AMPLITUDE;
			}

			return waveform;
		}
	}
}
