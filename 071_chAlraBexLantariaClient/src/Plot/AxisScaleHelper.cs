using System;
using System.Text;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Axis;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public static class AxisScaleHelper
	{
		/// <summary>
		/// Scales a positive maximum down to a positive minimum, e.g. 200 * 10e-6f gives 0.002.
		/// </summary>
		public const float LOGARITHMIC_RANGE_MIN_FACTOR = 10e-6f;
		public const float LOGARITHMIC_RANGE_MAX_DEFAULT = 10f;
		public const float LOGARITHMIC_RANGE_MIN_DEFAULT = 10e-6f;
		public const string LOGARITHMIC_FORMAT = "g";
		public const int LOGARITHMIC_SIGNIFICANT_DIGITS_DEFAULT = 3;

		/// <summary>
		/// Width of the span built around a manual float bound; the automatic case centres a span
		/// of width 1 (±0.5) on the minimum.
		/// </summary>
		private const float DEFAULT_FLOAT_INTERVAL = 1;
		/// <summary>
		/// Time counterpart of DEFAULT_FLOAT_INTERVAL; the automatic and fallback cases use half of
		/// it on each side.
		/// </summary>
		private static readonly TimeSpan _defaultTimeInterval = TimeSpan.FromSeconds(1);


		/// <summary>
		/// Only a minimum at or below zero is changed: with a positive maximum, min = max * factor
		/// (min -5, max 200 gives 0.002..200). If both are at or below zero, the fdr pair decides:
		/// a positive fdrMax gives fdrMax * factor..fdrMax, both non-positive gives fixed defaults,
		/// and a positive fdrMin passes the fdr pair through.
		/// </summary>
		public static void GetLogarithmicScaleRange(float min, float max, float fdrMin, float fdrMax, out float logScaleMin, out float logScaleMax)
		{
			logScaleMin = min;
			logScaleMax = max;

			if(logScaleMin <=0 && logScaleMax > 0)
			{
				logScaleMin = logScaleMax * LOGARITHMIC_RANGE_MIN_FACTOR;
			}
			else if(logScaleMin <= 0 && logScaleMax <= 0)
			{
				if((fdrMin.Equals(0) && fdrMax > 0) || (fdrMin < 0 && fdrMax > 0))
				{
					logScaleMin = fdrMax * LOGARITHMIC_RANGE_MIN_FACTOR;
					logScaleMax = fdrMax;
				}
				else
				{
					if(fdrMin <= 0 && fdrMax <= 0)
					{
						logScaleMin = 0.0001f;
						logScaleMax = LOGARITHMIC_RANGE_MAX_DEFAULT;
					}
					else
					{
						logScaleMin = fdrMin;
						logScaleMax = fdrMax;
					}
				}
			}
		}
		/// <summary>
		/// A manual minimum of 3 gives 3..4, a manual maximum of 3 gives 2..3, and otherwise a
		/// minimum of 3 gives 2.5..3.5. If the range fails IsValidOrEmpty as well, it falls back to
		/// -0.5..0.5.
		/// </summary>
		public static IReadOnlyFloatRange GetValueAxisDisplayRange(ValueAxis valueAxis)
		{
			IReadOnlyFloatRange range = valueAxis.Range;

			if (range.IsValid)
			{
				return range;
			}

			// Min is checked before Max, so when both bounds are manual the span grows upward from
			// Min.
			float newMin, newMax;
			if (range.IsValidOrEmpty)
			{
				if (valueAxis.MinScaleMode == ScaleMode.Manual)
				{
					newMin = range.Min;
					newMax = range.Min + DEFAULT_FLOAT_INTERVAL;
				}
				else if (valueAxis.MaxScaleMode == ScaleMode.Manual)
				{
					newMin = range.Max - DEFAULT_FLOAT_INTERVAL;
					newMax = range.Max;
				}
				else
				{
					newMin = range.Min - 0.5f;
					newMax = range.Min + 0.5f;
				}
			}
			else
			{
				newMin = -0.5f;
				newMax = 0.5f;
			}
			return new FloatRange(newMin, newMax);
		}

		public static IReadOnlyTimeRange GetTimeAxisDisplayRange(TimeAxis timeAxis)
		{
			IReadOnlyTimeRange range = timeAxis.Range;

			if (range.IsValid)
			{
				return range;
			}

			DateTime newMin, newMax;
			if (range.IsValidOrEmpty)
			{
				if (timeAxis.MinScaleMode == ScaleMode.Manual)
				{
					newMin = range.Min;
					newMax = range.Min + _defaultTimeInterval;
				}
				else if (timeAxis.MaxScaleMode == ScaleMode.Manual)
				{
					newMin = range.Max - _defaultTimeInterval;
					newMax = range.Max;
				}
				else
				{
					// Half the default interval on each side, so the span keeps the full default
					// width.
					newMin = range.Min - TimeSpan.FromTicks(_defaultTimeInterval.Ticks / 2);
					newMax = range.Min + TimeSpan.FromTicks(_defaultTimeInterval.Ticks / 2);
				}
			}
			else
			{
				// With no usable range, the span is centred on the environment's current time.
				newMin = LantariaEnvironment.Instance.Now - TimeSpan.FromTicks(_defaultTimeInterval.Ticks / 2);
				newMax = LantariaEnvironment.Instance.Now + TimeSpan.FromTicks(_defaultTimeInterval.Ticks / 2);
			}
			return new TimeRange(newMin, newMax);
		}

		/// <summary>
		/// Unlike the value axis, scale modes are ignored; the span is always centred on Min or on
		/// zero.
		/// </summary>
		public static IReadOnlyFloatRange GetStateAxisDisplayRange(StateAxis valueAxis)
		{
			IReadOnlyFloatRange range = valueAxis.Range;

			if (range.IsValid)
			{
				return range;
			}

			float newMin, newMax;
			if (range.IsValidOrEmpty)
			{
				newMin = range.Min - 0.5f;
				newMax = range.Min + 0.5f;
			}
			else
			{
				newMin = -0.5f;
				newMax = 0.5f;
			}
			return new FloatRange(newMin, newMax);
		}

		/// <summary>
		/// For 2 this yields "0.00"; for 0 or a negative count the loop does not run and only "0."
		/// is returned.
		/// </summary>
		public static string GetDecimalFormat(int decimalPlaces)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("0.");
			for (int i = 0; i < decimalPlaces; i++)
			{
				stringBuilder.Append("0");
			}
			return stringBuilder.ToString();
		}
	}
}
