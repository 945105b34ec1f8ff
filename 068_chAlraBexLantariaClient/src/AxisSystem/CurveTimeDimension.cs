using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	/// <summary>
	/// A time dimension of a curve
	/// </summary>
	public sealed class CurveTimeDimension : CurveDimension, ITimeDimension
	{
        #region Private fields ////////////////////////////////////////
        private readonly List<DateTime> _values = new();
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CurveTimeDimension));
        #endregion /////////////////////////////////////////////////////////////

        #region Public Methods ////////////////////////////////////////

        #region Lifecycle

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveTimeDimension"/> class
        /// </summary>
        public CurveTimeDimension(ISeriesDimensionDateTime seriesDimension)
		{
			if (seriesDimension is null)
			{
				throw new ArgumentNullException(nameof(seriesDimension));
			}

			SeriesDimensionTime = seriesDimension;
			// Starts with min above max, an empty range that ComputeRange also uses when no valid
			// values exist.
			Range = new TimeRange(DateTime.MaxValue, DateTime.MinValue);
		}

		#endregion

		#region IDimension Members

		/// <inheritdoc />
		public bool GetValue(double index, out DateTime value)
		{
            Lock.EnterReadLock();

            try
            {
                return SeriesHelper.GetValueFromIndex(index, _values, out value);
			}
			finally
			{
				Lock.ExitReadLock();
			}

		}

		/// <inheritdoc />
		public DateTime[] GetValues()
		{
            Lock.EnterReadLock();

            try
            {
                return _values.ToArray();
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <inheritdoc />
		public IndexMode GetIndex(DateTime value, out double index)
		{
            Lock.EnterReadLock();

            try
            {
                // Tick values are copied out on every call, so each lookup costs one pass over all
                // values.
                return SeriesHelper.GetIndexFromArray(value.Ticks, _values.Select(v => v.Ticks).ToArray(), out index);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}
		#endregion /////////////////////////////////////////////////////////////

		#region IDisposable Member

		/// <inheritdoc />
		public override void Dispose()
		{
			base.Dispose();

            Lock.EnterWriteLock();

            try
            {
                TimeAxis = null;
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}
		#endregion
		#endregion /////////////////////////////////////////////////////////////

		#region Protected Methods /////////////////////////////////////

		/// <inheritdoc />
		protected override void InitializeValues()
		{
			// Inactive curves are skipped, so values and range can be stale until the curve
			// becomes active again.
			if (AxisSystemData.Active)
			{
                Lock.EnterUpgradeableReadLock();

                try
                {
                    // The write lock covers only the list rebuild; ComputeRange then runs while
                    // other upgradeable and write lock requests are still held off.
                    Lock.EnterWriteLock();

                    try
                    {
                        _values.Clear();
                        _values.AddRange(GetCurveValues());
                    }
                    finally
                    {
                        Lock.ExitWriteLock();
                    }

                    // Range is recomputed after the list is rebuilt, so it always reflects the
                    // complete new value set.
                    ComputeRange();
				}
				finally
				{
					Lock.ExitUpgradeableReadLock();
				}
			}
		}

		/// <inheritdoc />
		protected override void ClearValues()
		{
			if (AxisSystemData.Active)
			{
                Lock.EnterUpgradeableReadLock();

                try
                {
                    Lock.EnterWriteLock();

                    try
                    {
                        _values.Clear();
                    }
                    finally
                    {
                        Lock.ExitWriteLock();
                    }

                    ComputeRange();
				}
				finally
				{
					Lock.ExitUpgradeableReadLock();
				}
			}
		}
		#endregion /////////////////////////////////////////////////////////////

		#region Private & Internal Methods ////////////////////////////

		/// <inheritdoc />
		protected override void HandleAxisSystemDataSeriesModified()
		{
			//Not supported in this case
		}

		/// <inheritdoc />
		protected override void HandlePointsChanged(IEnumerable<KeyValuePair<OperationType, int>> itemsChanges)
        {
            Lock.EnterUpgradeableReadLock();

            try
            {
                // The touched values are gathered first so the range can be adjusted from just
                // these values afterwards.
                var addedPoints = new List<DateTime>();
                var removedPoints = new List<DateTime>();
                var updatedPoints = new List<DateTime>();

                Lock.EnterWriteLock();

                try
                {
                    // Changes are applied in the given order, and each index refers to the list as
                    // left by the previous change.
                    foreach (var itemsChange in itemsChanges)
                    {
                        switch (itemsChange.Key)
                        {
                            case OperationType.Add:
                                // An out-of-range index is logged and skipped so the remaining
                                // changes in the batch still apply.
                                try
                                {
                                    var addedValue = InsertPoint(itemsChange.Value);
                                    addedPoints.Add(addedValue);
                                }
                                catch (IndexOutOfRangeException)
                                {
                                    _logger.Error(Plot.Properties.Resources.AXD_ADDED_POINTS_OUT_OF_RANGE, itemsChange.Value);
                                }
                                break;
                            case OperationType.Remove:
                                try
                                {
                                    var removedValue = RemovePoint(itemsChange.Value);
                                    removedPoints.Add(removedValue);
                                }
                                catch (IndexOutOfRangeException)
                                {
                                    _logger.Error(Plot.Properties.Resources.AXD_REMOVED_POINTS_OUT_OF_RANGE, itemsChange.Value);
                                }
                                break;
                            case OperationType.Update:
                                try
                                {
                                    var updatedValue = UpdatePoint(itemsChange.Value);
                                    updatedPoints.Add(updatedValue);
                                }
                                catch (IndexOutOfRangeException)
                                {
                                    _logger.Error(Plot.Properties.Resources.AXD_REMOVED_POINTS_OUT_OF_RANGE, itemsChange.Value);
                                }
                                break;
                        }
                    }
				}
				finally
				{
					Lock.ExitWriteLock();
				}

				//If there were any updated points,
				//then it is not possible to use a partial range computation approach
				if (updatedPoints.Any() || !Range.IsValid)
                {
                    ComputeRange();
                    return;
                }

                //Only added and removed points were detected.
                //In this case we are able to even update the Range
                //by removing the points that were deleted
                //and the one that were added
                UpdateRangeForAddedAndRemovedPoints(addedPoints, removedPoints);
			}
			finally
			{
				Lock.ExitUpgradeableReadLock();
			}
        }

		/// <summary>
		/// Inserts the point at the specified index
		/// </summary>
		/// <param name="index">Index</param>
		/// <returns>The value of the point</returns>
		private DateTime InsertPoint(int index)
		{
            // Insert accepts an index equal to Count, which appends; remove and update require an
            // index below Count.
            if (index < 0 || index > _values.Count)
            {
                _logger.Error(Plot.Properties.Resources.AXD_INVALID_VALUE_FOR_ADDED_POINTS, index, _values.Count, Curve.DataSeries);
                throw new IndexOutOfRangeException();
            }

            DateTime value;
            if (!GetCurveValue(index, out value))
            {
                // If the curve cannot supply a value, default(DateTime) is stored; ComputeRange
                // skips such entries when finding bounds.
                value = new DateTime();
            }
            _values.Insert(index, value);

            return value;
        }

        /// <summary>
        /// Removes the point at the specified index
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>The value of the point that was removed</returns>
        private DateTime RemovePoint(int index)
        {
            if (index < 0 || index > (_values.Count - 1))
            {
                _logger.Error(Plot.Properties.Resources.AXD_INVALID_VALUE_FOR_REMOVED_POINTS, index, _values.Count, Curve.DataSeries);
                throw new IndexOutOfRangeException();
            }

            var value = _values[index];
            _values.RemoveAt(index);

            return value;
        }

        /// <summary>
        /// Updates the point at the specified index
        /// </summary>
        /// <param name="index">Index</param>
        /// <returns>The value of the point</returns>
        private DateTime UpdatePoint(int index)
        {
            if (index < 0 || index > (_values.Count - 1))
            {
                _logger.Error(Plot.Properties.Resources.AXD_INVALID_VALUE_FOR_UPDATED_POINTS, index, _values.Count, Curve.DataSeries);
                throw new IndexOutOfRangeException();
            }

            DateTime value;
            if (!GetCurveValue(index, out value))
            {
                value = new DateTime();
            }
            _values[index] = value;

            return value;
        }

		/// <summary>
		/// Computes the range based on the current values
		/// </summary>
		private void ComputeRange()
		{
			// default(DateTime) marks a missing value, so it is left out of the bounds.
			var validValues = _values.Where(v => v != default);
			if (validValues.Any())
			{
                Range.SetRange(validValues.Min(), validValues.Max(), true);
			}
			else
			{
                // With no valid values the range is reset to the empty min-above-max state set in
                // the constructor.
                Range.SetRange(DateTime.MaxValue, DateTime.MinValue, true);
            }
		}

		/// <summary>
		/// Updates the range based on the added and removed points
		/// </summary>
		/// <param name="addedPoints">Points that were added</param>
		/// <param name="removedPoints">Points that were removed</param>
		private void UpdateRangeForAddedAndRemovedPoints(IEnumerable<DateTime> addedPoints, IEnumerable<DateTime> removedPoints)
		{
			// An empty list yields MaxValue for its min and MinValue for its max, so it can never
			// trigger the bound tests below.
			var removedPointsMinValue = removedPoints.Any() ? removedPoints.Min() : DateTime.MaxValue;
			var removedPointsMaxValue = removedPoints.Any() ? removedPoints.Max() : DateTime.MinValue;

			// default(DateTime) marks a missing value, so it is left out of the bounds as in ComputeRange.
			addedPoints = addedPoints.Where(v => v != default);
			var addedPointsMinValue = addedPoints.Any() ? addedPoints.Min() : DateTime.MaxValue;
			var addedPointsMaxValue = addedPoints.Any() ? addedPoints.Max() : DateTime.MinValue;

			//We only need to recompute the range
			//if the min or max bounds of the range are being shifted / invalidated
			//by the added / removed points.
			//In all the other cases, we can simply change the min or max of the range

			//Test if min value was removed without being replaced by a smaller value
			if ((removedPointsMinValue <= Range.Min && addedPointsMinValue > Range.Min) ||
			//Test if max value was removed without being replaced by a bigger value
				(removedPointsMaxValue >= Range.Max && addedPointsMaxValue < Range.Max))
			{
				ComputeRange();
				return;
			}

			//Test of a point was added outside the range
			if (addedPointsMaxValue > Range.Max)
			{
				Range.Max = addedPointsMaxValue;
			}

			if (addedPointsMinValue < Range.Min)
			{
				Range.Min = addedPointsMinValue;
			}
		}

		private bool GetCurveValue(double index, out DateTime value)
		{
			return Curve.SeriesAdapter.GetValue(index, SeriesDimensionTime, out value);
		}

		private IEnumerable<DateTime> GetCurveValues()
		{
			return Curve.SeriesAdapter.GetValues<DateTime>(SeriesDimensionTime);
        }
        #endregion /////////////////////////////////////////////////////////////

        #region Public Properties /////////////////////////////////////

        /// <inheritdoc />
        public override ISeriesDimension SeriesDimension => SeriesDimensionTime;

		/// <summary>
		/// Gets the time dimension
		/// </summary>
		public ISeriesDimensionDateTime SeriesDimensionTime { get; }

		/// <inheritdoc />
		public override Axis Axis => _axis;

		/// <summary>
		/// Gets or sets the time axis the time dimension instance
		/// is currently associated. This object performs the association automatically
		/// </summary>
		public TimeAxis TimeAxis
		{
			get => _axis;
			set
			{
				// The old axis is detached before the new one is attached, so the dimension is
				// registered with at most one axis.
				_axis?.RemoveTimeDimension(this);
				_axis = value;
				_axis?.AddTimeDimension(this);
			}
		}

		/// <summary>
		/// Gets the range this dimension represents. This value is dependent
		/// on the axis mode (see property <see cref="Axis.AxisMode"/>). In case
		/// the axis is in operator mode, the range covers all the values. Otherwise,
		/// this range only covers the one of the current axis time span.
		/// </summary>
		public TimeRange Range { get; }

		/// <inheritdoc />
		public override bool SupportSlowRollCompensation => false;
		#endregion /////////////////////////////////////////////////////////////

		private TimeAxis _axis;
	}
}
