/*
 * Duration dimension for rotor data. Its values use the time quantity that a rotor entity reports
 * for fixed-frequency sampling. Extraction converts the item's time values into durations in the
 * dimension's unit and leaves the FSD and decibel arrays null. Step ranges pair consecutive
 * step-boundary durations, so n boundaries yield n - 1 ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;




namespace ch.AlraBex.Lantaria.Client.Series
{
	public class RotorDataDurationSeriesDimensionExtractor : DynamicFloatArrayBasedSeriesDimensionExtractor, IStepSeriesSeriesDimensionExtractor
	{
		public RotorDataDurationSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity) : base(series, dataEntity)
		{
		}

		public StepValueRange<T>[] GetStepValueRanges<T>()
		{
			ILantariaRotorDataItem rotorDataItem = DataItem as ILantariaRotorDataItem;
			if (rotorDataItem == null)
			{
				// Step ranges need rotor data, so an item that is missing or of another kind
				// throws here.
				throw new NotSupportedException("Series is not of rotor data type!");
			}

			List<StepValueRange<T>> result = new List<StepValueRange<T>>();
			SeriesDimensionFloat seriesDimeansion = (SeriesDimensionFloat)SeriesDimension;

			// Cast<T> only unboxes, so every boundary the helper returns must already be of type
			// T.
			T[] stepBoundaries = RotorDataSeriesHelper.GetStepBoundaryDurationValues(rotorDataItem, seriesDimeansion.Unit).Cast<T>().ToArray();

			// Boundaries {0, 0.5, 1.2} yield the ranges [0, 0.5] and [0.5, 1.2]. A single
			// boundary, or none, yields an empty array.
			for (int i = 0; i < stepBoundaries.Length - 1; i++)
			{
				result.Add(new StepValueRange<T>(stepBoundaries[i], stepBoundaries[i + 1]));
			}

			return result.ToArray();
		}

		protected override SeriesDimensionFloat CreateSeriesDimension(ISeries1Index series, IDynamicDataEntity dataEntity)
		{
			IRotorDataEntity rotorDataEntity = dataEntity as IRotorDataEntity;
			if (dataEntity is IRotorDataEntity)
			{
				// The time quantity is always requested for fixed-frequency sampling, whatever the
				// data item holds.
				PhysicalQuantity timePhysicalQuantity =
					rotorDataEntity.GetTimePhysicalQuantity(SamplingMode.FixedFrequency);
				return new SeriesDimensionFloat(SeriesDimensionType.Duration, series, timePhysicalQuantity, timePhysicalQuantity.DefaultUnit, null);
			}

			throw new NotSupportedException("Can not create raw series for data entity that is not a rotor data entity!");
		}

		protected override void ExtractAllValues()
		{
			Lock.EnterWriteLock();
			try
			{
				ILantariaRotorDataItem rotorDataItem = DataItem as ILantariaRotorDataItem;
				FsdValues = null;
				DecibelValues = null;
				DecibelFsdValues = null;

				// With no rotor item, or with no time values, Values is left empty rather than
				// null.
				if (rotorDataItem == null || rotorDataItem.TimeValues == null)
				{
					Values = new float[0];
					return;
				}

				SeriesDimensionFloat seriesDimeansion = (SeriesDimensionFloat)SeriesDimension;

				// The helper receives the dimension's unit, so the stored durations are already in
				// display units.
				Values = RotorDataSeriesHelper.GetDurationValues(rotorDataItem, seriesDimeansion.Unit);
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}
	}
}
