/*
 * Amplitude dimension for rotor data, built only from an IRotorDataEntity. Its range comes from
 * the entity's full-display amplitude values for the measured rectifier. Extraction takes values
 * and FSD values from a rotor data item through RotorDataSeriesHelper and clears the decibel
 * arrays. Point lookups round the index before they read either array.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using SystemUnitsProvider = ch.AlraBex.Lantaria.SystemUnitsProvider;




namespace ch.AlraBex.Lantaria.Client.Series
{
	public class RotorDataAmplitudeSeriesDimensionExtractor : DynamicFloatArrayBasedSeriesDimensionExtractor
	{
		public RotorDataAmplitudeSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity) : base(series, dataEntity)
		{
		}

		public override bool GetValue<T>(double index, out T value)
		{
			// Example: an index of 2.5 becomes 3 and -2.5 becomes -3, so the lookup lands on a
			// whole stored point.
			index = Math.Round(index, MidpointRounding.AwayFromZero); // required because of weird data point trace rounding in viewer core classes

			float valueTyped;
			bool result = SeriesHelper.GetValueFromCircularIndex(index, Values, out valueTyped);
			value = (T)(object)valueTyped;
			return result;
		}

		public override bool GetFsdValue(double index, out float fsdValue)
		{
			index = Math.Round(index, MidpointRounding.AwayFromZero); // required because of weird data point trace rounding in viewer core classes

			float valueTyped;
			bool result = SeriesHelper.GetValueFromCircularIndex(index, FsdValues, out valueTyped);
			fsdValue = valueTyped;
			return result;
		}

		protected override SeriesDimensionFloat CreateSeriesDimension(ISeries1Index series, IDynamicDataEntity dataEntity)
		{
			// The as-cast and the is-check test the same type. Any entity that is not a rotor
			// entity falls through to the NotSupportedException below.
			IRotorDataEntity rotorDataEntity = dataEntity as IRotorDataEntity;
			if (dataEntity is IRotorDataEntity) 
			{
				float fullDisplayMinValue;
				float fullDisplayMaxValue;
				RotorDataEntityExtensions.GetMinMaxAmplitudeFullDispayValues(rotorDataEntity, dataEntity.MeasuredDataRectifier,
					out fullDisplayMinValue, out fullDisplayMaxValue);

				return new SeriesDimensionFloat(SeriesDimensionType.Amplitude, series, dataEntity.PhysicalQuantity, dataEntity.DefaultUnit, new FloatRange(fullDisplayMinValue, fullDisplayMaxValue), 
					dataEntity.PreferredRectifier, dataEntity.PreferredRectifier, dataEntity.MeasuredDataRectifier);
			}

			throw new NotSupportedException("Can not create raw series for data entity that is not a rotor data entity!");
		}

		protected override void ExtractAllValues()
		{
			// Called from the base DataItem setter, which already holds the write lock; the
			// recursive lock lets this method enter it again.
			Lock.EnterWriteLock();
			try
			{
				ILantariaRotorDataItem rotorDataItem = DataItem as ILantariaRotorDataItem;
				DecibelFsdValues = null;
				DecibelValues = null;

				// The null-conditional covers three cases at once: a missing item, a non-rotor
				// item, and an item without min-gap values. Each of them leaves empty arrays
				// rather than null ones.
				if (rotorDataItem?.MinGapValues == null)
				{
					Values = new float[0];
					FsdValues = new float[0];
					return;
				}

				float[] values;
				float[] fsdValues;
				RotorDataSeriesHelper.GetAmplitudeValues(rotorDataItem, (ISeriesDimensionFloat)SeriesDimension, out values, out fsdValues);

				Values = values;
				FsdValues = fsdValues;
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}
	}
}
