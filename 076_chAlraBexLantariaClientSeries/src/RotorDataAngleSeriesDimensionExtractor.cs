/*
 * Angle dimension for rotor data, using the polar waveform angle convention and a step count fixed
 * at construction. Values are angles taken from the rotor item. Whether those angles increase
 * depends on the convention's inversion flag combined with the item's rotation direction, and that
 * result steers every index and value lookup over the 0 to 360 span. Sub-range lookups copy the
 * slice under the read lock, search it, and then shift the resulting index by beginIndex. The step
 * size is the convention's span divided by the step count, and each angle gets a one-step range
 * centred on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;





namespace ch.AlraBex.Lantaria.Client.Series
{
	public class RotorDataAngleSeriesDimensionExtractor : DynamicFloatArrayBasedSeriesDimensionExtractor, IFixedStepSeriesSeriesDimensionExtractor
	{
		/// <summary>
		/// The number of steps that the convention's span is divided into, used by GetStepSize. It
		/// is assigned after the base constructor has already created the dimension.
		/// </summary>
		private readonly int m_stepCount;

		public RotorDataAngleSeriesDimensionExtractor(ISeries1Index series, int stepCount, IDynamicDataEntity dataEntity) : base(series, dataEntity)
		{
			m_stepCount = stepCount;
		}

		public override IndexMode GetIndex<T>(T value, out double index)
		{
			return SeriesHelper.GetCircularIndexFromArray((float)(object)value, Values, AreValuesIncreasing(), 0f, 360f, out index);
		}

		public override IndexMode GetIndex<T>(T value, int beginIndex, int endIndex, out double index)
		{
			// A request that covers the whole array goes to the unranged lookup, so no copy is
			// made.
			if (beginIndex == 0 && endIndex == Values.Length - 1)
			{
				return GetIndex(value, out index);
			}

			int pointCount = endIndex - beginIndex + 1;
			float[] sourceArray = new float[pointCount];

			Lock.EnterReadLock();
			try
			{
				if (!ValidateLimits(beginIndex, endIndex))
				{
					index = double.NaN;
					return IndexMode.OutOfRange;
				}

				Array.Copy(Values, beginIndex, sourceArray, 0, pointCount);
			}
			finally
			{
				Lock.ExitReadLock();
			}

			// The index found is relative to the slice and is shifted back below. Example:
			// beginIndex 10 and a slice index of 2.5 give 12.5. An OutOfRange result is returned
			// with the index left as the helper set it.
			IndexMode indexMode = SeriesHelper.GetCircularIndexFromArray((float)(object)value, sourceArray, AreValuesIncreasing(), 0, 360, out index);

			if (indexMode != IndexMode.OutOfRange)
			{
				index += beginIndex;
			}

			return indexMode;
		}

		public override bool GetValue<T>(double index, out T value)
		{
			float valueTyped;
			bool result = SeriesHelper.GetValueFromCircularIndex(index, Values, AreValuesIncreasing(), 0f, 360f, out valueTyped);
			value = (T)(object)valueTyped;
			return result;
		}

		public override bool GetValue<T>(double index, int beginIndex, int endIndex, out T value)
		{
			if (beginIndex == 0 && endIndex == Values.Length - 1)
			{
				return GetValue(index, out value);
			}

			int pointCount = endIndex - beginIndex + 1;
			float[] sourceArray = new float[pointCount];

			Lock.EnterReadLock();
			try
			{
				if (!ValidateLimits(beginIndex, endIndex))
				{
					// Boxing float.NaN and casting it to T works only when T is float.
					value = (T)(object)float.NaN;
					return false;
				}

				Array.Copy(Values, beginIndex, sourceArray, 0, pointCount);
			}
			finally
			{
				Lock.ExitReadLock();
			}

			float valueTyped;
			bool result = SeriesHelper.GetValueFromCircularIndex(index - beginIndex, sourceArray, AreValuesIncreasing(), 0, 360, out valueTyped);
			value = (T)(object)valueTyped;
			return result;
		}

		public T GetStepSize<T>()
		{
			SeriesDimensionFloat seriesDimensionFloat = (SeriesDimensionFloat) SeriesDimension;
			// Example: with a convention span of 0 to 360 whose unit conversion leaves 360
			// unchanged, 36 steps give a step size of 10.
			float valueRange = seriesDimensionFloat.AngleConvention.MaximumValue.Value - seriesDimensionFloat.AngleConvention.MinimumValue.Value;
			return (T)(object)(seriesDimensionFloat.Unit.ConvertFromReference(valueRange) / m_stepCount);
		}

		public virtual bool AreValuesIncreasing()
		{
			SeriesDimensionFloat seriesDimensionFloat = (SeriesDimensionFloat)SeriesDimension;
			// The result is true for an inverted convention with clockwise rotation, or for a
			// non-inverted convention with counter-clockwise rotation. Every other combination
			// gives false.
			return (((seriesDimensionFloat.AngleConvention.IsRotationSensInverted && DataItem.RotationDirection == RotationDirection.Clockwise) || 
				!seriesDimensionFloat.AngleConvention.IsRotationSensInverted && DataItem.RotationDirection == RotationDirection.CounterClockwise));
		}

		public StepValueRange<T>[] GetStepValueRanges<T>()
		{
			// Casting the step size through object to float requires T to be float; the same holds
			// for the value casts in the loop.
			float halfSpacing = (float)(object)GetStepSize<T>() / 2f;
			T[] values = GetValues<T>();
			
			List<StepValueRange<T>> result = new List<StepValueRange<T>>();

			foreach (float e in values.Cast<object>().Cast<float>().ToList())
			{
				if (AreValuesIncreasing())
				{
					// With a step of 10 and an angle of 90, increasing values give the range 85 to
					// 95, and decreasing values give 95 to 85, so each range runs in the direction
					// of travel.
					result.Add(new StepValueRange<T>((T)(object)(e - halfSpacing), (T)(object)(e + halfSpacing)));
				}
				else
				{
					result.Add(new StepValueRange<T>((T)(object)(e + halfSpacing), (T)(object)(e - halfSpacing)));
				}
			}

			return result.ToArray();
		}

		protected override SeriesDimensionFloat CreateSeriesDimension(ISeries1Index series, IDynamicDataEntity dataEntity)
		{
			// No range or rectifiers are given. The polar waveform convention supplies the minimum
			// and maximum that GetStepSize reads.
			return new SeriesDimensionFloat(SeriesDimensionType.Angle, series, 
					SystemUnitsProvider.PhysicalQuantities.Angle, SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit, 
					null, null, null, null, SystemUnitsProvider.AngleConventions.PolarWaveform);
		}

		protected override void ExtractAllValues()
		{
			Lock.EnterWriteLock();
			try
			{
				ILantariaRotorDataItem rotorDataItem = DataItem as ILantariaRotorDataItem;
				DecibelFsdValues = null;
				DecibelValues = null;
				// Angles have no FSD or decibel form, so all three of those arrays are cleared on
				// every extraction.
				FsdValues = null;

				// A missing item, a non-rotor item, or one without angle values leaves an empty
				// Values array.
				if (rotorDataItem?.AngleValues == null)
				{
					Values = new float[0];
					return;
				}

				SeriesDimensionFloat seriesDimeansion = (SeriesDimensionFloat) SeriesDimension;

				Values = RotorDataSeriesHelper.GetAngleValues(rotorDataItem, seriesDimeansion);
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}
	}
}
