/*
 * Turns a waveform data item into per-point arrays for chart axes: amplitude and full-scale
 * values, elapsed time, timestamps, angles and revolutions. It also computes the total sampling
 * span in duration or revolutions. Each axis getter first checks whether the item's sampling mode
 * suits that axis or speed is available. If neither holds, it returns PointCount placeholder
 * entries (NaN or default DateTime) instead of converted values. Time-like values are read in
 * fixed-frequency mode and angle-like ones in order-tracked mode, then converted from reference
 * units into the requested unit. GetSamplingDuration converts between time and revolutions through
 * the item's speed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Series
{
	public static class WaveformSeriesHelper
	{
		public static unsafe void GetAmplitudeValues(ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaWaveformDataItem dataItem, ISeriesDimensionFloat amplitudeDimension, out float[] amplitudeValues, out float[] amplitudeFsdValues)
		{
			ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IWaveformDataEntity configuration = dataItem.Configuration;
			// FSD values are computed from these raw values, not from the converted amplitudes, so
			// the FSD array always has the raw array's length.
			float[] rawAmplitudeValues = dataItem.AmplitudeValues;
			ch.AlraBex.Lantaria.Rectifier preferredRectifier = configuration.PreferredRectifier;
			amplitudeValues = amplitudeDimension.ConvertValues(rawAmplitudeValues, preferredRectifier);
			int count = rawAmplitudeValues.Length;
			amplitudeFsdValues = new float[count];
			// Both arrays are pinned so the loop can walk them with pointers, reading one raw
			// value and writing its FSD value per step. An empty raw array skips the loop
			// entirely.
			fixed (float* rawStart = rawAmplitudeValues)
			fixed (float* fsdStart = amplitudeFsdValues)
			{
				float* rawPointer = rawStart;
				float* fsdPointer = fsdStart;
				for (int remaining = count; remaining > 0; remaining--)
				{
					float rawValue = *(rawPointer++);
					*(fsdPointer++) = amplitudeDimension.ComputeFsdValueFromRawValue(rawValue);
				}
			}
		}

		public static float[] GetDurationValues(ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaWaveformDataItem dataItem, ch.AlraBex.Lantaria.Unit durationUnit)
		{
			if (dataItem == null)
			{
				throw new ArgumentNullException(nameof(dataItem));
			}
			// Fixed-frequency data has elapsed time directly; other modes need speed. Without
			// either, a NaN array of PointCount length is returned so the axis still lines up
			// point for point with the amplitudes.
			if (dataItem.SamplingSettings.Mode != ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency && !dataItem.IsSpeedAvailable)
			{
				return GetInitializedArray(dataItem.PointCount, float.NaN);
			}
			// Values are requested as fixed-frequency elapsed time, and each one is converted from
			// the reference unit into durationUnit.
			return Enumerable.ToArray(Enumerable.Select<float, float>(dataItem.GetElapsedTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency), durationUnit.ConvertFromReference));
		}

		public static float[] GetElapsedTimeValues(ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaWaveformDataItem dataItem, ch.AlraBex.Lantaria.Unit timeUnit)
		{
			if (dataItem == null)
			{
				throw new ArgumentNullException(nameof(dataItem));
			}
			if (dataItem.SamplingSettings.Mode != ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency && !dataItem.IsSpeedAvailable)
			{
				return GetInitializedArray(dataItem.PointCount, float.NaN);
			}
			return Enumerable.ToArray(Enumerable.Select<float, float>(dataItem.GetElapsedTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency), timeUnit.ConvertFromReference));
		}

		public static DateTime[] GetTimeValues(ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaWaveformDataItem dataItem)
		{
			if (dataItem == null)
			{
				throw new ArgumentNullException(nameof(dataItem));
			}
			if (dataItem.SamplingSettings.Mode != ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency && !dataItem.IsSpeedAvailable)
			{
				// Unavailable timestamps are filled with default(DateTime), since DateTime has no
				// NaN.
				return GetInitializedArray(dataItem.PointCount, default(DateTime));
			}
			return Enumerable.ToArray<DateTime>(dataItem.GetTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency));
		}

		public static float[] GetAngleValues(ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaWaveformDataItem dataItem, ISeriesDimensionFloat angleDimension)
		{
			if (dataItem == null)
			{
				throw new ArgumentNullException(nameof(dataItem));
			}
			if (angleDimension == null)
			{
				throw new ArgumentNullException(nameof(angleDimension));
			}
			// Angles come directly from order-tracked data; other modes need speed. Conversion
			// runs in two stages: first from the reference unit into the dimension's unit, then
			// through the angle convention for that unit.
			if (dataItem.SamplingSettings.Mode != ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked && !dataItem.IsSpeedAvailable)
			{
				return GetInitializedArray(dataItem.PointCount, float.NaN);
			}
			return Enumerable.ToArray<float>(Enumerable.Select<float, float>(Enumerable.Select<float, float>(dataItem.AngleValues, (float x) => angleDimension.Unit.ConvertFromReference(x)), (float x) => angleDimension.AngleConvention.ConvertFromReference(angleDimension.Unit, x)));
		}

		public static float[] GetRevolutionValues(ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaWaveformDataItem dataItem)
		{
			if (dataItem == null)
			{
				throw new ArgumentNullException(nameof(dataItem));
			}
			if (dataItem.SamplingSettings.Mode != ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked && !dataItem.IsSpeedAvailable)
			{
				return GetInitializedArray(dataItem.PointCount, float.NaN);
			}
			// Returned as the item produces them, with no unit conversion applied.
			return dataItem.GetElapsedTimeValues(ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked);
		}

		public static T[] GetInitializedArray<T>(int arrayLength, T defaulValue)
		{
			// A length of 0 gives an empty array; a negative length makes Enumerable.Repeat throw
			// ArgumentOutOfRangeException.
			return Enumerable.ToArray<T>(Enumerable.Repeat<T>(defaulValue, arrayLength));
		}

		public static float GetSamplingDuration(ch.AlraBex.Lantaria.PhysicalValue samplingDuration, ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings.ISamplingSettings samplingSettings, ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem, SeriesDimensionType seriesDimensionType, ch.AlraBex.Lantaria.Unit unit)
		{
			// A null item, or a dimension other than Duration or Revolutions, yields 0.
			if (dataItem == null || (!seriesDimensionType.Equals(SeriesDimensionType.Duration) && !seriesDimensionType.Equals(SeriesDimensionType.Revolutions)))
			{
				return 0f;
			}
			// The sampling duration is converted to its reference unit before any speed arithmetic
			// or target-unit conversion.
			ch.AlraBex.Lantaria.PhysicalValue physicalValue = samplingDuration.ConvertToReference();
			if (seriesDimensionType.Equals(SeriesDimensionType.Duration))
			{
				switch (samplingSettings.Mode)
				{
				case ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency:
					return physicalValue.ConvertValueTo(unit);
				case ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked:
					// Order-tracked spans are divided by speed to get seconds. For example, a
					// reference value of 10 with speed 5 gives 2 s before conversion to unit. A
					// missing, zero, negative or NaN speed returns 0, which avoids division by
					// zero.
					if (!dataItem.IsSpeedAvailable || !(dataItem.Speed > 0f))
					{
						return 0f;
					}
					return new ch.AlraBex.Lantaria.PhysicalValue(physicalValue.Value / dataItem.Speed, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Second, true).ConvertValueTo(unit);
				default:
					throw new NotSupportedException($"The sampling mode [{samplingSettings.Mode}] is not supported.");
				}
			}
			if (seriesDimensionType.Equals(SeriesDimensionType.Revolutions))
			{
				switch (samplingSettings.Mode)
				{
				case ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.FixedFrequency:
					// This is the inverse case: a fixed-frequency span times speed gives tracked
					// time. For example, 2 with speed 5 gives 10 in TrackedTime's reference unit.
					// The same check returns 0 when speed is unusable.
					if (!dataItem.IsSpeedAvailable || !(dataItem.Speed > 0f))
					{
						return 0f;
					}
					return new ch.AlraBex.Lantaria.PhysicalValue(physicalValue.Value * dataItem.Speed, ch.AlraBex.Lantaria.SystemUnitsProvider.PhysicalQuantities.TrackedTime.ReferenceUnit, true).ConvertValueTo(unit);
				case ch.AlraBex.Lantaria.Common.Configuration.SamplingMode.OrderTracked:
					return physicalValue.ConvertValueTo(unit);
				default:
					throw new NotSupportedException($"The sampling mode [{samplingSettings.Mode}] is not supported.");
				}
			}
			return 0f;
		}

		public static float GetSamplingDuration(ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IWaveformDataEntity dataEntity, ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem, SeriesDimensionType seriesDimensionType, ch.AlraBex.Lantaria.Unit unit)
		{
			// A null item returns 0 before dataEntity is read. Otherwise the entity's sampling
			// duration and sampling settings feed the main overload.
			if (dataItem != null)
			{
				return GetSamplingDuration(dataEntity.SamplingDuration, dataEntity.Sampling, dataItem, seriesDimensionType, unit);
			}
			return 0f;
		}
	}
}
