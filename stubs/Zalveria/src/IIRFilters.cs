// Stand-in for the Zalveria signal library Butterworth design (Zalveria.Signal.Units.IIRFilters).
using System;
using System.Collections.Generic;
using JalraVik;

namespace Zalveria.Signal.Units
{
	public static class IIRFilters
	{
		public static void ButterFilter(int order, double[] cutoffFrequencies, TFilterType filterType, bool analog, TVec coefficients, TIirFrequencyTransform frequencyTransform)
		{
			if (analog)
			{
				throw new NotSupportedException("Analog filter design is not supported");
			}

			var sections = new List<double>();
			switch (filterType)
			{
				case TFilterType.ftLowpass:
					AddSections(sections, order, cutoffFrequencies[0], false);
					break;
				case TFilterType.ftHighpass:
					AddSections(sections, order, cutoffFrequencies[0], true);
					break;
				case TFilterType.ftBandpass:
					AddSections(sections, order, cutoffFrequencies[0], true);
					AddSections(sections, order, cutoffFrequencies[1], false);
					break;
			}

			coefficients.CopyFromArray(sections.ToArray());
		}

		private static void AddSections(List<double> sections, int order, double normalizedCutoff, bool isHighpass)
		{
			if (order < 1 || normalizedCutoff <= 0 || normalizedCutoff >= 1)
			{
				throw new ArgumentOutOfRangeException(nameof(normalizedCutoff), "Cutoff frequency must lie between 0 and the Nyquist frequency");
			}

			double w0 = Math.PI * normalizedCutoff;
			double cos = Math.Cos(w0);
			for (int k = 0; k < order / 2; k++)
			{
				double q = 1.0 / (2.0 * Math.Sin((2 * k + 1) * Math.PI / (2.0 * order)));
				double alpha = Math.Sin(w0) / (2.0 * q);
				if (isHighpass)
				{
					sections.AddRange(new[] { (1 + cos) / 2, -(1 + cos), (1 + cos) / 2, 1 + alpha, -2 * cos, 1 - alpha });
				}
				else
				{
					sections.AddRange(new[] { (1 - cos) / 2, 1 - cos, (1 - cos) / 2, 1 + alpha, -2 * cos, 1 - alpha });
				}
			}

			if (order % 2 != 0)
			{
				double t = Math.Tan(w0 / 2);
				if (isHighpass)
				{
					sections.AddRange(new[] { 1.0, -1.0, 0.0, 1 + t, t - 1, 0.0 });
				}
				else
				{
					sections.AddRange(new[] { t, t, 0.0, 1 + t, t - 1, 0.0 });
				}
			}
		}
	}
}
