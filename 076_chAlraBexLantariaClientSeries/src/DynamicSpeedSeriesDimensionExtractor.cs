/*
 * Exposes one rotation-speed reading from a dynamic data item as a series dimension in which every
 * point has the same value. The constructor builds a float dimension in the rotation-speed
 * quantity and its default unit, with a full-display range only when the data entity can supply
 * one. Assigning a data item, either directly or through UpdateDataItem, stores it under the write
 * lock and then recomputes the cached speed. GetValueRange, the value lookups and the index
 * lookups all read that cached float, where NaN means no speed. FSD and decibel queries throw
 * InvalidOperationException.
 */
using System;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using SystemUnitsProvider = ch.AlraBex.Lantaria.SystemUnitsProvider;





namespace ch.AlraBex.Lantaria.Client.Series
{
	public class DynamicSpeedSeriesDimensionExtractor : IDynamicSeriesSeriesDimensionExtractor
	{
		private readonly ISeries1Index _series;
		private ILantariaDynamicDataItem _dataItem;
		/// <summary>
		/// Speed converted by the dimension's ConvertValue. It is NaN when there is no data item or
		/// the item reports no speed, and IsSpeedAvailable tests for exactly that NaN.
		/// </summary>
		private float _speedValue;
		/// <summary>
		/// SupportsRecursion lets a thread that already holds this lock enter it again, whether for
		/// reading or writing.
		/// </summary>
		private readonly ReaderWriterLockSlim _lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);


		private bool IsSpeedAvailable
		{
			get { return !float.IsNaN(_speedValue); }
		}


		public ISeriesDimension SeriesDimension { get; private set; }

		public ILantariaDynamicDataItem DataItem
		{
			get { return _dataItem; }
			set
			{
				_lock.EnterWriteLock();
				try
				{
					_dataItem = value;
				}
				finally
				{
					_lock.ExitWriteLock();
				}

				// Recalculation runs after the new item is stored, so the cached speed matches
				// that item by the time the setter returns.
				ForceRecalculateValues();
			}
		}

		public DynamicSpeedSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity)
		{
			_series = series;

			// The range is null when the entity cannot supply both full-display values, and the
			// dimension is then built without a fixed range.
			FloatRange amplitudeRange = dataEntity.TryGetMinMaxRotationSpeedFullDispayValuesInMeasuredRectifier(out float fullDisplayMinValue, out float fullDisplayMaxValue) ? new FloatRange(fullDisplayMinValue, fullDisplayMaxValue) : null;
			SeriesDimension = new SeriesDimensionFloat(SeriesDimensionType.RotationSpeed, series, SystemUnitsProvider.PhysicalQuantities.RotationSpeed, SystemUnitsProvider.PhysicalQuantities.RotationSpeed.DefaultUnit, amplitudeRange);
		}

		public void UpdateDataItem(ILantariaDynamicDataItem dataItem, DateTime? requestedTimestamp)
		{
			DataItem = dataItem;
		}

		public bool GetValueRange<T>(out T minValue, out T maxValue)
		{
			// Casting through object works only when T is float; with any other T this throws
			// InvalidCastException while a speed is available. Min and max are equal because the
			// dimension holds a single value, for example 25 and 25.
			minValue = (IsSpeedAvailable) ? (T)(object)_speedValue : default(T);
			maxValue = minValue;
			return (IsSpeedAvailable);
		}

		public bool GetValueRangeFsd(out float minValue, out float maxValue)
		{
			// A speed dimension has no FSD form, so the FSD range is never available.
			minValue = float.NaN;
			maxValue = float.NaN;
			return false;
		}

		public void ForceRecalculateValues()
		{
			// This cast holds because the constructor is the only place that assigns
			// SeriesDimension, and it always creates a SeriesDimensionFloat.
			SeriesDimensionFloat seriesDimeansion = (SeriesDimensionFloat)SeriesDimension;
			_lock.EnterReadLock();
			try
			{
				if (DataItem == null)
				{
					_speedValue = float.NaN;
					return;
				}

				// A speed is converted only when the item flags it as available. Otherwise NaN is
				// cached, and later queries report false.
				_speedValue = (DataItem.IsSpeedAvailable) ? seriesDimeansion.ConvertValue(DataItem.Speed, null) : float.NaN;
			}
			finally
			{
				_lock.ExitReadLock();
			}
		}


		#region IDataSeriesDimension implementation

		/// <summary>
		/// The index is ignored: every position yields the same cached speed. The value is still
		/// written out when it is NaN, and the return value is then false.
		/// </summary>
		public bool GetValue<T>(double index, out T value)
		{
			float valueTyped = _speedValue;
			value = (T)(object)valueTyped;
			return IsSpeedAvailable;
		}

		public bool GetValue<T>(double index, int beginIndex, int endIndex, out T value)
		{
			return GetValue(index, out value);
		}

		public T[] GetValues<T>()
		{
			// get data points count from series
			int pointCount = _series.PointCount;

			// With PointCount 4 and a cached speed of 25, the result is {25, 25, 25, 25}. With no
			// speed it is four NaNs. Cast<T> unboxes each float, so T must be float.
			return Enumerable.Repeat(_speedValue, pointCount).Cast<T>().ToArray();
		}

		#endregion

		#region IFsdSeriesDimension implementation

		public bool GetFsdValue(double index, out float fsdValue)
		{
			// A constant speed dimension has no FSD scale, so all three FSD members throw instead
			// of returning values.
			throw new InvalidOperationException("Setting of FSD raw series x-axis not supported!");
		}

		public bool GetFsdValue(double index, int beingIndex, int endIndex, out float fsdValue)
		{
			throw new InvalidOperationException("Setting of FSD raw series x-axis not supported!");
		}

		public float[] GetFsdValues()
		{
			throw new InvalidOperationException("Setting of FSD raw series x-axis not supported!");
		}

		#endregion

		#region IOneViewSeriesSeriesDimension implementation

		public IndexMode GetIndex<T>(T value, out double index)
		{
			index = 0;

			// Equals(object, object) compares the boxed values, so only a float equal to the
			// cached speed matches; a double 25.0 does not equal float 25f. A match reports
			// OnDataPoint at index 0.
			if (!Equals(_speedValue, value) || !IsSpeedAvailable)
			{
				return IndexMode.OutOfRange;
			}

			return IndexMode.OnDataPoint;
		}

		public IndexMode GetIndex<T>(T value, int beginIndex, int endIndex, out double index)
		{
			return GetIndex(value, out index);
		}

		#endregion

		#region IDecibelSeriesSeriesDimension implementation

		public bool GetDecibelValue<T>(double index, out T decibelValue)
		{
			throw new InvalidOperationException("Setting of dB scale for raw series y-axis not supported!");
		}

		public T[] GetDecibelValues<T>()
		{
			throw new InvalidOperationException("Setting of dB scale for raw series y-axis not supported!");
		}

		public bool GetDecibelFsdValue(double index, out float decibelFsdValue)
		{
			throw new InvalidOperationException("Setting of dB scale for raw series y-axis not supported!");
		}

		public float[] GetDecibelFsdValues()
		{
			throw new InvalidOperationException("Setting of dB scale for raw series y-axis not supported!");
		}

		#endregion
	}
}
