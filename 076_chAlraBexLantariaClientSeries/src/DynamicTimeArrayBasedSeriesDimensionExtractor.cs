/*
 * Base class for series dimensions whose values form a DateTime array taken from a dynamic data
 * item. Subclasses supply CreateSeriesDimension, which the base constructor calls, and
 * ExtractAllValues, which the private DataItem setter runs while it holds the write lock. The
 * Values, FsdValues, DecibelValues and DecibelFsdValues arrays are guarded by one recursive
 * reader-writer lock, which the range queries and the ranged index lookup also take for reading.
 * Ranged value lookups copy a slice under the read lock and resolve the index against that slice.
 * FSD and decibel queries throw NotSupportedException.
 */
using System;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;




namespace ch.AlraBex.Lantaria.Client.Series
{
	public abstract class DynamicTimeArrayBasedSeriesDimensionExtractor : IDynamicSeriesSeriesDimensionExtractor
	{
		/// <summary>
		/// The lock must be recursive. The range queries hold the read lock and then call the
		/// property getters, which enter it again. Subclass ExtractAllValues methods take the write
		/// lock while the DataItem setter already holds it, and then call setters that take it a
		/// third time.
		/// </summary>
		protected readonly ReaderWriterLockSlim Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		private DateTime[] _values;
		private ILantariaDynamicDataItem _dataItem;
		private float[] _fsdValues;
		private float[] _decibelValues;
		private float[] _decibelFsdValues;

		protected abstract void ExtractAllValues();
		/// <summary>
		/// This is called from the base constructor before any derived constructor body runs, so an
		/// override cannot rely on fields that a derived constructor assigns.
		/// </summary>
		protected abstract SeriesDimensionDateTime CreateSeriesDimension(ISeries1Index series, IDynamicDataEntity dataEntity);
		/// <summary>
		/// The timestamp passed to UpdateDataItem. It is kept so that ExtractAllValues can read it.
		/// </summary>
		protected DateTime? RequestedTimestamp { get; set; }

		/// <summary>
		/// The getter hands out the stored array reference itself, so a caller gets whichever array
		/// was current at the moment of reading.
		/// </summary>
		protected DateTime[] Values
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					return _values;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
			set
			{
				Lock.EnterWriteLock();
				try
				{
					_values = value;
				}
				finally
				{
					Lock.ExitWriteLock();
				}
			}
		}

		protected float[] FsdValues
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					return _fsdValues;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
			set
			{
				Lock.EnterWriteLock();
				try
				{
					_fsdValues = value;
				}
				finally
				{
					Lock.ExitWriteLock();
				}
			}
		}
		
		protected float[] DecibelFsdValues
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					return _decibelFsdValues;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
			set
			{
				Lock.EnterWriteLock();
				try
				{
					_decibelFsdValues = value;
				}
				finally
				{
					Lock.ExitWriteLock();
				}
			}
		}
		
		protected float[] DecibelValues
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					return _decibelValues;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
			set
			{
				Lock.EnterWriteLock();
				try
				{
					_decibelValues = value;
				}
				finally
				{
					Lock.ExitWriteLock();
				}
			}
		}

		public ISeriesDimension SeriesDimension { get; }

		public ILantariaDynamicDataItem DataItem
		{
			get
			{
				Lock.EnterReadLock();
				try
				{
					return _dataItem;
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
			// Only UpdateDataItem assigns this property. Extraction runs inside the same write
			// lock, so a reader never sees the new item alongside the old arrays.
			private set
			{
				Lock.EnterWriteLock();
				try
				{
					_dataItem = value;
					ExtractAllValues();
				}
				finally
				{
					Lock.ExitWriteLock();
				}
			}
		}

		protected DynamicTimeArrayBasedSeriesDimensionExtractor(ISeries1Index series, IDynamicDataEntity dataEntity)
		{
			SeriesDimension = CreateSeriesDimension(series, dataEntity);
		}

		public void UpdateDataItem(ILantariaDynamicDataItem dataItem, DateTime? requestedTimestamp)
		{
			// RequestedTimestamp is set before extraction, so ExtractAllValues sees the new
			// timestamp.
			RequestedTimestamp = requestedTimestamp;
			DataItem = dataItem;
		}

		#region IDataSeriesDimension methods

		public virtual bool GetValueRange<T>(out T minValue, out T maxValue)
		{
			Lock.EnterReadLock();
			try
			{
				if (Values != null && Values.Length > 0)
				{
					// Casting through object requires T to be DateTime. Min and Max scan the whole
					// array: for {t2, t0, t1} they return t0 and t2.
					minValue = (T)(object)Values.Min();
					maxValue = (T)(object)Values.Max();
					return true;
				}

				minValue = default(T);
				maxValue = default(T);
				return false;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		public virtual bool GetValueRangeFsd(out float minValue, out float maxValue)
		{
			Lock.EnterReadLock();
			try
			{
				if (FsdValues != null && FsdValues.Length > 0)
				{
					minValue = FsdValues.Min();
					maxValue = FsdValues.Max();
					return true;
				}

				// A null or empty FSD array yields NaN bounds and false.
				minValue = float.NaN;
				maxValue = float.NaN;
				return false;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		public virtual bool GetValue<T>(double index, out T value)
		{
			DateTime valueTyped;
			// SeriesHelper resolves the possibly fractional index against the whole Values array.
			bool result = SeriesHelper.GetValueFromIndex(index, Values, out valueTyped);
			value = (T)(object)valueTyped;

			return result;
		}

		public virtual bool GetValue<T>(double index, int beginIndex, int endIndex, out T value)
		{
			// A request that covers the whole array, such as begin 0 and end 9 for 10 points, uses
			// the whole-array lookup and skips the copy.
			if (beginIndex == 0 && endIndex == Values.Length - 1)
			{
				return GetValue(index, out value);
			}

			DateTime valueTyped;
			// The array is passed as a lambda so that GetValueGeneric reads Values only while it
			// holds the read lock.
			bool result = GetValueGeneric(index, () => Values, beginIndex, endIndex, out valueTyped);
			value = (T)(object)valueTyped;
			return result;
		}

		public virtual T[] GetValues<T>()
		{
			// The stored array is returned as is. Casting through object succeeds only when T[] is
			// DateTime[].
			return (T[])(object)Values;
		}

		#endregion

		#region IFsdSeriesDimension methods

		public bool GetFsdValue(double index, out float fsdValue)
		{
			throw new NotSupportedException("Setting of FSD scale for series x-axis not supported!");
		}

		public bool GetFsdValue(double index, int beginIndex, int endIndex, out float fsdValue)
		{
			throw new NotSupportedException("Setting of FSD scale for series x-axis not supported!");
		}

		public float[] GetFsdValues()
		{
			throw new NotSupportedException("Setting of FSD scale for series x-axis not supported!");
		}

		#endregion

		#region IOneViewSeriesSeriesDimension methods

		public virtual IndexMode GetIndex<T>(T value, out double index)
		{
			return SeriesHelper.GetIndexFromArray((DateTime)(object)value, Values, out index, false);
		}

		public virtual IndexMode GetIndex<T>(T value, int beginIndex, int endIndex, out double index)
		{
			Lock.EnterReadLock();
			try
			{
				return SeriesHelper.GetIndexFromArray((DateTime)(object) value, Values, beginIndex, endIndex, out index, false);
			}	
			finally
			{
				Lock.ExitReadLock();
			}
		}

		#endregion

		#region IDecibelSeriesSeriesDimension methods

		public bool GetDecibelValue<T>(double index, out T decibelValue)
		{
			throw new NotSupportedException("Setting of dB scale for series x-axis not supported!");
		}

		public T[] GetDecibelValues<T>()
		{
			throw new NotSupportedException("Setting of dB scale for series x-axis not supported!");
		}

		public bool GetDecibelFsdValue(double index, out float decibelFsdValue)
		{
			throw new NotSupportedException("Setting of dB scale for series x-axis not supported!");
		}

		public float[] GetDecibelFsdValues()
		{
			throw new NotSupportedException("Setting of dB scale for series x-axis not supported!");
		}

		#endregion

		/// <summary>
		/// Re-runs the subclass extraction against the current DataItem without replacing it.
		/// </summary>
		public void ForceRecalculateValues()
		{
			ExtractAllValues();
		}

		/// <summary>
		/// A valid window needs at least two points, with begin strictly below end. For Length 10:
		/// (2, 5) passes, while (5, 5) and (0, 10) fail.
		/// </summary>
		protected bool ValidateLimits(int beginIndex, int endIndex)
		{
			Lock.EnterReadLock();
			try
			{
				return (beginIndex >= 0 && beginIndex < endIndex && endIndex < Values.Length);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Copies the window beginIndex..endIndex into a new array and then resolves the index
		/// relative to that window. For begin 3, end 6 and index 4.5, four points are copied and
		/// 1.5 is looked up in the copy.
		/// </summary>
		private bool GetValueGeneric(double index, Func<DateTime[]> getArray, int beginIndex, int endIndex, out DateTime value)
		{
			int pointCount = endIndex - beginIndex + 1;
			DateTime[] sourceArray = new DateTime[pointCount];

			Lock.EnterReadLock();
			try
			{
				if (!ValidateLimits(beginIndex, endIndex))
				{
					value = default(DateTime);
					return false;
				}

				Array.Copy(getArray(), beginIndex, sourceArray, 0, pointCount);
			}
			finally
			{
				Lock.ExitReadLock();
			}

			// The copied slice starts at zero, so beginIndex is subtracted from the index. The
			// lookup itself runs outside the lock, on the private copy.
			return SeriesHelper.GetValueFromIndex(index - beginIndex, sourceArray, out value);
		}
	}
}
