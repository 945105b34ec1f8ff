/*
 * Revolutions dimension for rotor data. Its dimension uses the fixed-frequency time quantity from
 * a rotor entity, tagged as Revolutions. Extraction obtains revolution values in the reference
 * unit and converts each one with the dimension unit's ConvertFromReference. FSD and decibel
 * arrays stay null. Step ranges pair consecutive revolution boundary values, so n boundaries yield
 * n - 1 ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;




namespace ch.AlraBex.Lantaria.Client.Series
{
	public class RotorDataRevoloutionsSeriesDimensionExtractor : DynamicFloatArrayBasedSeriesDimensionExtractor, IStepSeriesSeriesDimensionExtractor
	{
		public RotorDataRevoloutionsSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity) : base(series, dataEntity)
		{
		}

		public StepValueRange<T>[] GetStepValueRanges<T>()
		{
			ILantariaRotorDataItem rotorDataItem = DataItem as ILantariaRotorDataItem;
			if (rotorDataItem == null)
			{
				throw new NotSupportedException("Series is not of rotor data type!");
			}

			// The boundaries are used exactly as the helper returns them, without the unit
			// conversion that is applied to Values. Cast<T> requires each boundary to already be
			// of type T.
			T[] stepBoundaries = RotorDataSeriesHelper.GetStepBoundaryRevolutionValues(rotorDataItem).Cast<T>().ToArray();
			List<StepValueRange<T>> result = new List<StepValueRange<T>>();
			// Boundaries {0, 1, 2} yield the ranges [0, 1] and [1, 2]. Fewer than two boundaries
			// yield an empty array.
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
				PhysicalQuantity timePhysicalQuantity =
					rotorDataEntity.GetTimePhysicalQuantity(SamplingMode.FixedFrequency);
				return new SeriesDimensionFloat(SeriesDimensionType.Revolutions, series, timePhysicalQuantity, timePhysicalQuantity.DefaultUnit, null);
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

				// The guard checks TimeValues, not the revolution values, and an empty array is
				// stored when either check fails.
				if (rotorDataItem == null || rotorDataItem.TimeValues == null)
				{
					Values = new float[0];
					return;
				}

				float[] revolutionValuesInReference = RotorDataSeriesHelper.GetRevolutionValues(rotorDataItem);
				Unit valueUnit = ((SeriesDimensionFloat) SeriesDimension).Unit;
				// If the helper returns null, the null-conditional leaves Values null rather than
				// empty. Otherwise each reference value is converted, so 3 revolutions become
				// whatever the unit maps 3 to.
				Values = revolutionValuesInReference?.Select(valueUnit.ConvertFromReference).ToArray();
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}
	}
}
