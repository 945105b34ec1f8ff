/*
 * Adds two float dimensions, Angle and Pole, to a scalar series of hydro pole data items, and
 * keeps their values in lists that run parallel to the base item collection. The constructor
 * registers both dimensions and fills the lists under the write lock. The add, update, remove and
 * clear handlers keep entry i of each list tied to m_dataItems.Values[i]. The getters answer Angle
 * and Pole requests from these lists and pass every other dimension to the base class. Angles are
 * stored already converted to the Angle dimension's unit and convention, alongside Fsd values
 * computed against that dimension's full display range; the Pole dimension has no Fsd and throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;

namespace ch.AlraBex.Lantaria.Client.Hydro.HydroPoleData
{
	internal class HydroPoleDataSeries : ScalarSeries<IHydroPoleDataEntity, HydroPoleDataItem, ScalarAnalysisParameterItem>
	{
		/// <summary>
		/// Angle per data item in the Angle dimension's unit and angle convention, at the same
		/// index as m_dataItems. Reinitialization replaces the list instead of clearing it.
		/// </summary>
		private List<float> m_angleValues;
		/// <summary>
		/// Fsd value per angle, computed from the Angle dimension's FullDisplayRange Min and Max at
		/// conversion time. A later range change only reaches these values through
		/// HandleSeriesDimensionFloatChanged, which rebuilds them.
		/// </summary>
		private List<float> m_angleFsdValues;
		/// <summary>
		/// Pole number of each data item stored as a float, indexed like m_dataItems.
		/// </summary>
		private List<float> m_poleValues;

		/// <summary>
		/// Constructor. </summary>
		/// <param name="dataEntity">See <see cref="IHydroPoleDataEntity"/></param>
		/// <param name="identifier">Contains the <see cref="HydroPoleDataAnalysisParameter"/></param>
		/// <param name="dataItemCollection">
		/// The <see cref= "HydroPoleDataItemCollection"/></param>
		public HydroPoleDataSeries(IHydroPoleDataEntity dataEntity, IDataEntitySeriesDataIdentifier identifier, 
			ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection,
			IAnalysisParameterManager analysisParameterManager, StateItemCollection machineUnitStateItemCollection = null) :
			base(dataEntity, identifier, dataProvider, dataItemCollection, analysisParameterManager, machineUnitStateItemCollection)
		{
			#region series dimension creation
			// The PolarWaveform convention set here is read back through AngleConvention whenever
			// raw item angles are converted.
			var angleDimension = new SeriesDimensionFloat(SeriesDimensionType.Angle, this, SystemUnitsProvider.PhysicalQuantities.Angle,
				SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit, null, angleConvention: SystemUnitsProvider.AngleConventions.PolarWaveform);
			SeriesDimensions.Add(SeriesDimensionType.Angle, angleDimension);

			var poleDimension = new SeriesDimensionFloat(SeriesDimensionType.Pole, this, SystemUnitsProvider.PhysicalQuantities.Pole,
				SystemUnitsProvider.PhysicalQuantities.Pole.DefaultUnit, null);
			SeriesDimensions.Add(SeriesDimensionType.Pole, poleDimension);
			#endregion

			SetDefaultDecimalPlaces();

			// InitializeDataItemsAndValues runs under the write lock held here.
			// InitializeAngleValues and InitializePoleValues enter the write lock again, so Lock
			// has to allow recursive entry for this nesting to work.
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

		#region StaticDataSeries<TData,TDataSeriesValues,TAnalysisParameterItem>
		/// <summary>
		/// The float is boxed and then unboxed to T, so T must be float for Angle and Pole, or the
		/// cast throws InvalidCastException.
		/// </summary>
		public override bool GetValue<T>(double index, ISeriesDimension dimension, out T value)
		{
			if (dimension.DimensionType.Equals(SeriesDimensionType.Angle))
			{
				bool success = GetAngle(index, out float v);
				value = (T)(object)v;
				return success;
			}
			if (dimension.DimensionType.Equals(SeriesDimensionType.Pole))
			{
				bool success = GetPole(index, out float v);
				value = (T)(object)v;
				return success;
			}
			return base.GetValue(index, dimension, out value);
		}

		/// <summary>
		/// Returns a new array copied under the read lock, so callers never hold a reference to the
		/// internal list.
		/// </summary>
		public override T[] GetValues<T>(ISeriesDimension dimension)
		{
			if (dimension.DimensionType.Equals(SeriesDimensionType.Angle))
			{
				Lock.EnterReadLock();
				try
				{
					return m_angleValues.Select(v => (T)(object)v).ToArray();
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}

			if (dimension.DimensionType.Equals(SeriesDimensionType.Pole))
			{
				Lock.EnterReadLock();
				try
				{
					return m_poleValues.Select(v => (T)(object)v).ToArray();
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}

			return base.GetValues<T>(dimension);
		}

		/// <summary>
		/// Pole values have no Fsd counterpart, so asking for one throws InvalidOperationException
		/// with the dimension name appended to the message.
		/// </summary>
		public override bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue)
		{
			if (dimension.DimensionType.Equals(SeriesDimensionType.Pole))
			{
				throw new InvalidOperationException(Strings.HydroPoleDataSeries_GetFsdValue + dimension.DimensionType.Name);
			}
			if (dimension.DimensionType.Equals(SeriesDimensionType.Angle))
			{
				return GetAngleFsd(index, out fsdValue);
			}

			return base.GetFsdValue(index, dimension, out fsdValue);
		}

		public override float[] GetFsdValues(ISeriesDimension dimension)
		{
			if (dimension.DimensionType.Equals(SeriesDimensionType.Pole))
			{
				throw new InvalidOperationException(Strings.HydroPoleDataSeries_GetFsdValues + dimension.DimensionType.Name);
			}
			if (dimension.DimensionType.Equals(SeriesDimensionType.Angle))
			{
				try
				{
					Lock.EnterReadLock();
					// ToArray takes a snapshot while the read lock is held.
					return m_angleFsdValues.ToArray();
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}

			return base.GetFsdValues(dimension);
		}

		/// <summary>
		/// An empty series returns NaN and OutOfRange before any dimension is checked, so the base
		/// class is never asked about an empty series here. The cursor value is narrowed to float
		/// for the lookups.
		/// </summary>
		public override IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index)
		{
			if(PointCount == 0)
			{
				index = double.NaN;
				return IndexMode.OutOfRange;
			}

			if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Angle))
			{
				return GetIndexFromAngle((float)cursorDataPointValues.CursorValueForReferenceDimension, out index);
			}

			if (cursorDataPointValues.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Pole))
			{
				return GetIndexFromPole((float)cursorDataPointValues.CursorValueForReferenceDimension, out index);
			}

			return base.GetIndex(cursorDataPointValues, out index);
		}

		/// <summary>
		/// Emptiness is tested on m_dataItems rather than on the lists, which relies on the
		/// handlers keeping the lists the same length. Calling Min() or Max() on an empty list
		/// would throw. The base call also runs inside the read lock.
		/// </summary>
		public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
		{
			try
			{
				Lock.EnterReadLock();

				if (m_dataItems.Count == 0)
				{
					minValue = default(T);
					maxValue = default(T);
					return false;
				}

				if (dimension.DimensionType.Equals(SeriesDimensionType.Angle))
				{
					minValue = (T)(object)m_angleValues.Min();
					maxValue = (T)(object)m_angleValues.Max();
					return true;
				}

				if (dimension.DimensionType.Equals(SeriesDimensionType.Pole))
				{
					minValue = (T)(object)m_poleValues.Min();
					maxValue = (T)(object)m_poleValues.Max();
					return true;
				}

				return base.GetValueRange(dimension, out minValue, out maxValue);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		#region Datapoint handling: clear, update, delete
		/// <summary>
		/// Clears the existing lists in place under the write lock, after the base has cleared its
		/// own values.
		/// </summary>
		protected override void ClearAllValues()
		{
			Lock.EnterWriteLock();
			try
			{
				base.ClearAllValues();

				m_angleValues.Clear();
				m_angleFsdValues.Clear();
				m_poleValues.Clear();
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Rebuilds this class's lists before the base reinitializes its values, all inside one
		/// write lock.
		/// </summary>
		protected override void InitializeAllValues()
		{
			Lock.EnterWriteLock();
			try
			{
				InitializeAngleValues();
				InitializePoleValues();
				
				base.InitializeAllValues();
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Each index is an item's position in m_dataItems.Values after the add. The inserts happen
		/// one by one, so the indexes must arrive in ascending order. For example, {2,3} on a
		/// two-entry list inserts at 2 and then at 3; the reverse order would insert at 3 first,
		/// which is out of range.
		/// </summary>
		protected override void HandleItemAdded(IEnumerable<int> indexes)
		{
			base.HandleItemAdded(indexes);
			var angleDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Angle];
			float angleMin = angleDimension.FullDisplayRange.Min;
			float angleMax = angleDimension.FullDisplayRange.Max;

			foreach (int index in indexes)
			{
				var dataItem = m_dataItems.Values[index];
				// The item angle is taken as radians in the reference convention, converted to the
				// dimension's convention first and then to its unit.
				var angleValueAc200MewReferenceConvention = new AngleValue(dataItem.Angle, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention, true);
				var angleValue = angleValueAc200MewReferenceConvention.ConvertTo(angleDimension.AngleConvention).ConvertTo(angleDimension.Unit);
				m_angleValues.Insert(index, angleValue.Value);
				// The display range is read once before the loop, so all new Fsd values use the
				// same Min and Max.
				m_angleFsdValues.Insert(index, SeriesHelper.ComputeFsdValue(angleValue.Value, angleMin, angleMax));
				m_poleValues.Insert(index, dataItem.PoleNumber);
			}
		}

		/// <summary>
		/// Overwrites entries in place, so the list lengths stay unchanged; the indexes must
		/// already exist.
		/// </summary>
		protected override void HandleItemUpdated(IEnumerable<int> indexes)
		{
			base.HandleItemUpdated(indexes);
			var angleDimension = (SeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Angle];
			float angleMin = angleDimension.FullDisplayRange.Min;
			float angleMax = angleDimension.FullDisplayRange.Max;

			foreach (int index in indexes)
			{
				var dataItem = m_dataItems.Values[index];
				var angleValueAc200MewReferenceConvention = new AngleValue(dataItem.Angle, SystemUnitsProvider.Units.Radian, AngleConvention.ReferenceConvention, true);
				var angleValue = angleValueAc200MewReferenceConvention.ConvertTo(angleDimension.AngleConvention).ConvertTo(angleDimension.Unit);
				m_angleValues[index] = angleValue.Value;
				m_angleFsdValues[index] = SeriesHelper.ComputeFsdValue(angleValue.Value, angleMin, angleMax);
				m_poleValues[index] = dataItem.PoleNumber;
			}
		}

		protected override void HandleItemRemoved(IEnumerable<int> indexes)
		{
			base.HandleItemRemoved(indexes);
			// Removing from the highest index down keeps the positions still to be removed valid.
			// For {1,3}, index 3 goes first and then 1; ascending order would remove 1 and then
			// the entry that used to be at 4.
			foreach (int index in indexes.OrderByDescending(i => i))
			{
				m_angleValues.RemoveAt(index);
				m_angleFsdValues.RemoveAt(index);
				m_poleValues.RemoveAt(index);
			}
		}

		protected override void HandleItemsCleared()
		{
			base.HandleItemsCleared();
			m_angleValues.Clear();
			m_angleFsdValues.Clear();
			m_poleValues.Clear();
		}

		/// <summary>
		/// Only the list of the changed dimension is rebuilt, which picks up a new unit, convention
		/// or display range, before the base handles the change.
		/// </summary>
		protected override void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
		{
			if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Angle))
			{
				InitializeAngleValues();
			}
			else if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Pole))
			{
				InitializePoleValues();
			}

			base.HandleSeriesDimensionFloatChanged(seriesDimension);
		}

		#endregion

		#endregion

		#region private helper methods

		private void InitializeAngleValues()
		{
			Lock.EnterWriteLock();
			try
			{
				var angleSeriesDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Angle];
				// New lists replace the old ones, with their capacity preset to the item count.
				m_angleValues = new List<float>(m_dataItems.Count);
				m_angleFsdValues = new List<float>(m_dataItems.Count);
				float angleMin = angleSeriesDimension.FullDisplayRange.Min;
				float angleMax = angleSeriesDimension.FullDisplayRange.Max;

				foreach (HydroPoleDataItem dataItem in m_dataItems.Values)
				{
					// Converts through the dimension itself into its current unit and angle
					// convention. The add and update handlers reach the same target through
					// AngleValue.
					float convertedAngleValue = angleSeriesDimension.ConvertValue(dataItem.Angle, null, angleSeriesDimension.Unit, 
						null, angleSeriesDimension.AngleConvention);
					m_angleValues.Add(convertedAngleValue);
					m_angleFsdValues.Add(SeriesHelper.ComputeFsdValue(convertedAngleValue, angleMin, angleMax));
				}
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		private void InitializePoleValues()
		{
			Lock.EnterWriteLock();
			try
			{
				m_poleValues = new List<float>(m_dataItems.Count);
				// Each pole number is widened to float so that all dimensions share the float
				// storage.
				m_poleValues.AddRange(m_dataItems.Values.Select(v => (float)v.PoleNumber));
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		private bool GetAngle(double index, out float value)
		{
			Lock.EnterReadLock();
			try
			{
				return SeriesHelper.GetValueFromIndex(index, m_angleValues, out value);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		private bool GetAngleFsd(double index, out float value)
		{
			Lock.EnterReadLock();
			try
			{
				return SeriesHelper.GetValueFromIndex(index, m_angleFsdValues, out value);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		private bool GetPole(double index, out float value)
		{
			Lock.EnterReadLock();
			try
			{
				// not initialized -> no data -> return false
				if (m_poleValues == null || index > m_poleValues.Count - 1 || index < 0 || double.IsNaN(index))
				{
					value = float.NaN;
					return false;
				}

				// has decimals -> compare the poles at the neighbouring full indexes
				if (index.HasDecimals())
				{
					// For a fractional index such as 2.4, the pole numbers at items 2 and 3 are
					// compared. Because the index is at most Count-1 and fractional, index1+1 is
					// always in range. Poles 5 and 5 give 5 and true; poles 5 and 6 give NaN and
					// false.
					int index1 = (int)index;
					int index2 = (int)m_poleValues[index1];
					int index3 = (int)m_poleValues[index1 + 1];
					// if index2 (top index) and index3 (bottom index) are the same, return the top index value. Otherwise no valid value is possible.
					if (index2 == index3)
					{
						value = index2;
						return true;
					} 
					value = float.NaN;
					return false;
				}

				// A whole index is resolved by the shared helper directly.
				return SeriesHelper.GetValueFromIndex(index, m_poleValues, out value);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		private IndexMode GetIndexFromAngle(float value, out double index)
		{
			Lock.EnterReadLock();
			try
			{
				// The list is copied to an array on every lookup while the read lock is held, so
				// each call costs O(n).
				return SeriesHelper.GetIndexFromArray(value, m_angleValues.ToArray(), out index, false);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		private IndexMode GetIndexFromPole(float value, out double index)
		{
			Lock.EnterReadLock();
			try
			{
				// Looks up the pole value the same way the angle lookup does, against a fresh copy
				// of the pole list.
				return SeriesHelper.GetIndexFromArray(value, m_poleValues.ToArray(), out index, false);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}
		#endregion
	}
}
