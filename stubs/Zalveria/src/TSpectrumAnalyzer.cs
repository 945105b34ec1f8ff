// Stand-in for the Zalveria signal library FFT spectrum analyzer (Zalveria.Signal.TSpectrumAnalyzer).
using System;
using System.Collections.Generic;
using System.Numerics;
using JalraVik;
using MathNet.Numerics.IntegralTransforms;

namespace Zalveria.Signal
{
	public class TSpectrumAnalyzer : IDisposable
	{
		public class TSpectrumStats
		{
			public TAveraging Averaging { get; set; }

			public bool Recursive { get; set; }

			public int ExpDecay { get; set; }

			internal int Count { get; set; }
		}

		public class TSpectrumPeaks
		{
			private readonly TSpectrumAnalyzer _owner;

			private readonly List<double> _marks = new List<double>();

			internal TSpectrumPeaks(TSpectrumAnalyzer owner)
			{
				_owner = owner;
			}

			public int HarmonicsCount { get; set; }

			internal List<double> HarmonicAmplitudes { get; } = new List<double>();

			public void AddMark(double frequency)
			{
				_marks.Add(frequency);
			}

			public void FreqHarmonics()
			{
				HarmonicAmplitudes.Clear();
				if (_marks.Count == 0)
				{
					return;
				}

				double fundamental = _marks[_marks.Count - 1];
				for (int h = 1; h <= Math.Max(HarmonicsCount, 1); h++)
				{
					double amplitude = _owner.GetAmplitudeAt(fundamental * h);
					if (double.IsNaN(amplitude))
					{
						break;
					}

					HarmonicAmplitudes.Add(amplitude);
				}

				_marks.Clear();
			}
		}

		public bool Active { get; set; }

		public TSignal Input { get; set; }

		public TSpectrumMethod Method { get; set; }

		public TSignalWindowType Window { get; set; }

		public TSpectrumType SpectrumType { get; set; }

		public TSpectrumStats Stats { get; } = new TSpectrumStats();

		public TSpectrumPeaks Peaks { get; }

		public TVec Amplt { get; } = new TVec();

		public TVec Phase { get; } = new TVec();

		public double SamplingFrequency { get; set; } = 1.0;

		public double SamplingTime { get; set; }

		public TSpectrumAnalyzer()
		{
			Peaks = new TSpectrumPeaks(this);
		}

		public TPipeState Update()
		{
			if (!Active || Input == null || Input.Data.Complex || Input.Data.Length < 2)
			{
				return TPipeState.psError;
			}

			double[] values = Input.Data.Values;
			int n = values.Length;
			var spectrum = new Complex[n];
			double windowSum = 0;
			for (int i = 0; i < n; i++)
			{
				double weight = Units.SignalUtils.WindowWeight(Window, i, n);
				windowSum += weight;
				spectrum[i] = new Complex(values[i] * weight, 0);
			}

			Fourier.Forward(spectrum, FourierOptions.Matlab);
			var amplitudes = new double[n / 2];
			var phases = new double[n / 2];
			for (int k = 0; k < amplitudes.Length; k++)
			{
				double amplitude = spectrum[k].Magnitude / windowSum * (k == 0 ? 1.0 : 2.0);
				amplitudes[k] = SpectrumType == TSpectrumType.spPower ? amplitude * amplitude : SpectrumType == TSpectrumType.spRmsAmplitude && k > 0 ? amplitude / Math.Sqrt(2.0) : amplitude;
				phases[k] = spectrum[k].Phase;
			}

			if (Stats.Averaging == TAveraging.averExponential && Amplt.Length == amplitudes.Length && Stats.Count > 0)
			{
				int count = Stats.Recursive ? Math.Min(Stats.Count + 1, Math.Max(Stats.ExpDecay, 1)) : Math.Max(Stats.ExpDecay, 1);
				double[] previous = Amplt.Values;
				for (int k = 0; k < amplitudes.Length; k++)
				{
					amplitudes[k] = previous[k] + (amplitudes[k] - previous[k]) / count;
				}

				Stats.Count++;
			}
			else
			{
				Stats.Count = 1;
			}

			Amplt.CopyFromArray(amplitudes);
			Phase.CopyFromArray(phases);
			return TPipeState.psReady;
		}

		public double THD()
		{
			List<double> harmonics = Peaks.HarmonicAmplitudes;
			if (harmonics.Count == 0 || harmonics[0] == 0)
			{
				return 0;
			}

			double sum = 0;
			for (int h = 1; h < harmonics.Count; h++)
			{
				sum += harmonics[h] * harmonics[h];
			}

			return 100.0 * Math.Sqrt(sum) / harmonics[0];
		}

		internal double GetAmplitudeAt(double frequency)
		{
			int n = Input.Data.Length;
			double resolution = Input.SamplingFrequency / n;
			int line = (int)Math.Round(frequency / resolution);
			if (line < 0 || line >= Amplt.Length)
			{
				return double.NaN;
			}

			double amplitude = 0;
			for (int i = Math.Max(0, line - 1); i <= Math.Min(Amplt.Length - 1, line + 1); i++)
			{
				amplitude = Math.Max(amplitude, Amplt.Values[i]);
			}

			return amplitude;
		}

		public void Dispose()
		{
			Input = null;
		}
	}
}
