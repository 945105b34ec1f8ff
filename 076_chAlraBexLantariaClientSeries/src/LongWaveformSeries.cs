/*
 * Builds a static waveform series over point data whose only custom logic is stepping between
 * amplitude samples. The constructor sets decimal places, then fills items and values under the
 * inherited write lock. After that, the collection change handlers add nothing of their own. Next
 * and previous lookups all funnel into two private walkers that step over whole indexes through
 * the Amplitude dimension. Those walkers skip points that have no value or a NaN value. Every
 * baseline member except the initializer throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Series
{
	public class LongWaveformSeries : StaticDataSeries<IWaveformPointDataEntity, LantariaWaveformPointDataItem, ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.StaticAnalysisParameterItem>, ILongWaveformSeries, IStaticDataSeries, ISeries1Index, IDataSeries, IEquatable<IDataSeries>, ISeries, IDisposable, ITimeNavigableSeries, IFixedLimitsAlarmSeries, ch.AlraBex.Lantaria.Client.Series.Interfaces.IElapsedTimeSeries
	{
		private const double SERIES_LOAD = 1.0;

		private const double SERIES_OVERHEAD = 10.0;

		public override double SeriesLoad => 1.0;

		public override double SeriesOverhead => 10.0;

		public LongWaveformSeries(IWaveformPointDataEntity dataEntity, IDataEntitySeriesDataIdentifier identifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection, IAnalysisParameterManager analysisParameterManager, ch.AlraBex.Lantaria.Client.DataHandling.DataSet.StateItemCollection machineUnitStateItemCollection)
			: base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, machineUnitStateItemCollection)
		{
			SetDefaultDecimalPlaces();
			// The lock is released in finally, so an exception during initialization cannot leave
			// the series write-locked for other readers and writers.
			Lock.EnterWriteLock();
			try
			{
				InitializeDataItemsAndValues();
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// This series adds no handling of its own for additions, removals, clears or updates in
		/// the data item collection.
		/// </summary>
		protected override void HandleItemAdded(IEnumerable<int> indexes)
		{
		}

		protected override void HandleItemRemoved(IEnumerable<int> indexes)
		{
		}

		protected override void HandleItemsCleared()
		{
		}

		protected override void HandleItemUpdated(IEnumerable<int> indexes)
		{
		}

		public override bool TryGetNextIndex(SeriesDimensionType seriesDimensionType, double currentIndex, out double nextIndex)
		{
			// Without explicit limits the walk may reach the last point, PointCount - 1. With
			// PointCount 0 the limit is -1, so for any non-negative current index the search fails
			// at once.
			return TryGetNextIndex(currentIndex, PointCount - 1, out nextIndex);
		}

		public override bool TryGetNextIndex(SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double nextIndex)
		{
			// The lower limit only takes part in validation here; the forward walk is bounded by
			// the upper limit alone. An invalid pair yields -1, not the NaN returned when no point
			// is found.
			if (!ValidateIndexLimits(lowerIndexLimit, upperIndexLimit))
			{
				nextIndex = -1.0;
				return false;
			}
			return TryGetNextIndex(currentIndex, upperIndexLimit, out nextIndex);
		}

		public override bool TryGetPreviousIndex(SeriesDimensionType seriesDimensionType, double currentIndex, out double previousIndex)
		{
			return TryGetPreviousIndex(currentIndex, 0.0, out previousIndex);
		}

		public override bool TryGetPreviousIndex(SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double previousIndex)
		{
			if (!ValidateIndexLimits(lowerIndexLimit, upperIndexLimit))
			{
				previousIndex = -1.0;
				return false;
			}
			return TryGetPreviousIndex(currentIndex, lowerIndexLimit, out previousIndex);
		}

		public override void SetBaseline(double index)
		{
			throw new NotSupportedException();
		}

		public override bool GetBaselineDeviationValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value)
		{
			throw new NotSupportedException();
		}

		public override float[] GetBaselineDeviationValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
		{
			throw new NotSupportedException();
		}

		public override bool GetBaselineDeviationFsdValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimensionType, out float value)
		{
			throw new NotSupportedException();
		}

		public override float[] GetBaselineDeviationFsdValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension)
		{
			throw new NotSupportedException();
		}

		public override bool GetBaselineDeviationValueRange(ISeriesDimension dimension, out float minValue, out float maxValue)
		{
			throw new NotSupportedException();
		}

		public override bool GetBaselineDeviationValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// This is a no-op, unlike the other baseline members, which throw.
		/// </summary>
		protected override void InitializeBaselineDeviationValues()
		{
		}

		public override bool TryGetBaselineDeviationAmplitude(int index, ISeriesDimension baseDimension, out float amplitudeValue)
		{
			throw new NotSupportedException();
		}

		private bool TryGetNextIndex(double currentIndex, double upperIndexLimit, out double nextIndex)
		{
			// Truncating and adding one gives the next whole index. Both 3.7 and 3.0 start at 4,
			// so the current point itself is never returned.
			nextIndex = (int)currentIndex + 1;
			while (nextIndex <= upperIndexLimit)
			{
				ISeriesDimension dimension = this[SeriesDimensionType.Amplitude];
				// A point counts only if GetValue succeeds and the amplitude is not NaN. Gaps are
				// skipped one index at a time, up to and including the upper limit.
				if (GetValue(nextIndex, dimension, out float value) && !float.IsNaN(value))
				{
					return true;
				}
				nextIndex += 1.0;
			}
			nextIndex = double.NaN;
			return false;
		}

		private bool TryGetPreviousIndex(double currentIndex, double lowerIndexLimit, out double previousIndex)
		{
			// When HasDecimals is true, as for 3.7, truncation already gives the point below (3).
			// For a whole index such as 4.0 the walk starts at 3, so the current point is excluded
			// either way.
			previousIndex = DoubleExtension.HasDecimals(currentIndex) ? (int)currentIndex : (int)currentIndex - 1;
			while (previousIndex >= lowerIndexLimit)
			{
				ISeriesDimension dimension = this[SeriesDimensionType.Amplitude];
				if (GetValue(previousIndex, dimension, out float value) && !float.IsNaN(value))
				{
					return true;
				}
				previousIndex -= 1.0;
			}
			// Exhausting the range down to the inclusive lower limit yields NaN and false.
			previousIndex = double.NaN;
			return false;
		}
	}
}
