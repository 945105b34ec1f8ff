/*
 * Presents a set of orbit measurements as a series addressed by two indexes: index2 picks an orbit
 * in timestamp order and index1 picks a point within that orbit, and fractional indexes are
 * interpolated between neighbours. Orbit data items come from a data item collection. Those that
 * pass the quality filter are turned into per-orbit X/Y display arrays, kept in a sorted list next
 * to a parallel list of rotation speeds. Collection change events, quality filter changes and
 * dimension changes keep these structures current and raise orbit change events. Readers and
 * writers go through the inherited reader/writer lock. The constructor must build the dimensions
 * before the orbits, and the orbits before the speeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.Series
{
	/// <summary>
	/// Five dimensions are registered. X and Points map to index1, Time and RotationSpeed map to
	/// index2, and Y maps to neither. Decibel values are not supported, and every decibel accessor
	/// reports no data.
	/// </summary>
	public class CorbitSeries : Series2IndexesBase
	{
		/// <summary>
		/// In one notification, removal indexes come first in descending order, then additions,
		/// then updates. The index lists in quality filter rebuilds follow the same remove-then-add
		/// order.
		/// </summary>
		public event EventHandler<CorbitSeries, MultipleOrderedItemsEventsArgs<int>> OrbitsChanged;									//raised when items are added or removed from the current series
		/// <summary>
		/// Raised once after a full clear in place of an index list naming every removed orbit.
		/// </summary>
		public event EventHandler<CorbitSeries, System.EventArgs> AllOrbitsRemoved;												//raised when all items are removed from the current series

		public OrbitSeriesConfiguration OrbitSeriesConfiguration { get; }
		public override ISeriesConfiguration SeriesConfiguration { get { return OrbitSeriesConfiguration; } }
		public override bool HasData															{ get { try { Lock.EnterReadLock(); return m_orbitInfos.Any(); } finally { Lock.ExitReadLock(); } } }

		public int OrbitsCount																	{ get { try { Lock.EnterReadLock(); return m_orbitInfos.Count; } finally { Lock.ExitReadLock(); } } }
		private const int SERIE_OVERHEAD = 10;																				// in octets

		private readonly IOrbitDataEntity m_dataEntity;																		// contains the constant properties of the orbit series
		private readonly ISeriesDataItemCollection m_dataItemCollection;													// holds the data that changes during the measurement and the preferred rectifier

		/// <summary>
		/// Holds only items that pass the quality filter. SortedList orders by key, so a position
		/// in Values is an index2, and index 0 is the oldest orbit. Two orbits can never share a
		/// timestamp here.
		/// </summary>
		private SortedList<DateTime, SOrbitInfo> m_orbitInfos;																// key: orbit TimeStamp, Value: the orbit info
		/// <summary>
		/// The add, remove and clear handlers keep this in step with the collection. It is the
		/// source each time the filtered list is rebuilt after a quality filter change.
		/// </summary>
		private SortedList<DateTime, ILantariaOrbitDataItem> m_unfilteredOrbitDataItems;											// all entries of the datitem collection as a sortedlist with key: orbit TimeStamp, Value: ILantariaOrbitDataItem
		/// <summary>
		/// Parallel to m_orbitInfos: entry i belongs to orbit i and holds that orbit's speed
		/// converted by the RotationSpeed dimension, or NaN when the item reports no speed. Each
		/// insertion or removal in m_orbitInfos is repeated here at the same index.
		/// </summary>
		private List<float> m_rotationSpeedValues;																			// contains the rotation speed of each orbit measurement
		/// <summary>
		/// Decides which items reach m_orbitInfos and m_rotationSpeedValues. It is created once, in
		/// the constructor, from QualityFilterDefinition.
		/// </summary>
		private readonly LantariaDataItemQualityFilter m_dataItemQualityFilter;

		/// <summary>
		/// Example: an entity with 500 points gives a load of 1500.
		/// </summary>
		public override double SeriesLoad														{ get { return m_dataEntity.PointCount * 3; } }		// In the case of Scalar there are 3 values: Value1, Value1Fsd and RotationSpeed
		public override double SeriesOverhead													{ get { return SERIE_OVERHEAD; } }

		public override DataCategory Category													{ get { return m_dataEntity.DataType.GetCategory(); } }
		public override string Name																{ get { return m_dataEntity.Name; } }
		public override DataType DataType														{ get { return DataType.Orbit; } }
		/// <summary>
		/// Combines the quality of each filtered orbit, so orbits removed by the quality filter do
		/// not count.
		/// </summary>
		public override LantariaQuality GlobalQuality												{ get { try { Lock.EnterReadLock(); return LantariaQualityHelper.GetGlobalQuality(m_orbitInfos.Values.Select(s => s.DataItem.Quality)); } finally { Lock.ExitReadLock(); } } }
		public override TimeRange TimeRange																				// contains the visualisation series Time Range
		{
			get
			{
				try
				{
					Lock.EnterReadLock();
					// Keys are sorted, so the first and last keys are the oldest and newest orbit
					// timestamps. An empty series has no range and returns null.
					var count = m_orbitInfos.Count;
					return count == 0 ? null : new TimeRange(m_orbitInfos.Keys[0], m_orbitInfos.Keys[count-1]);
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
		}

		public override SeriesDimensionType BaseDimensionType									{ get { return SeriesDimensionType.Points; } }
		public override SeriesDimensionType BaseDimensionType2									{ get { return SeriesDimensionType.Time; } }
		public bool IsRotationSpeedDimensionAvailable											{ get { try { Lock.EnterReadLock(); return m_rotationSpeedValues.Any(v => !float.IsNaN(v)); } finally { Lock.ExitReadLock(); } } }		//true if the speedvalue of one orbit is available

		//-----------------------------------------------------------------------------------------------------------------
		//---------------------------------------------- OrbitSeries : CONSTRUCTOR ----------------------------------------
		//-----------------------------------------------------------------------------------------------------------------
		public CorbitSeries(IOrbitDataEntity dataEntity, ISeriesDataIdentifier dataIdentifier, ISeriesDataProvider dataProvider, ISeriesDataItemCollection dataItemCollection, StateItemCollection machineUnitStateItemCollection )
			: base( dataEntity, dataIdentifier, dataProvider, machineUnitStateItemCollection, false, false)
		{
			//Insert Asserts
			if( dataEntity == null )								throw new ArgumentNullException("dataEntity");
			// Only these two arguments are checked here; the others go straight to the base
			// constructor.
			if (dataItemCollection == null)							throw new ArgumentNullException("dataItemCollection");

			m_dataEntity = dataEntity;
			m_dataItemCollection = dataItemCollection;


			// The filter must exist before InitializeOrbits and InitializeRotationSpeedValues run,
			// because both consult it.
			m_dataItemQualityFilter = new LantariaDataItemQualityFilter(QualityFilterDefinition);

			OrbitSeriesConfiguration = new OrbitSeriesConfiguration(dataEntity);

			// Order matters. InitializeOrbits reads the X and Y dimensions from SeriesDimensions,
			// and InitializeRotationSpeedValues reads the RotationSpeed dimension and the already
			// built m_orbitInfos.
			InitializeSeriesDimensions();
			InitializeOrbits();
			InitializeRotationSpeedValues();
		}


		/// <summary>Called when the Rectifier or unit changes</summary>
		public override void HandleSeriesModified()
		{
			// Nothing is recomputed here. The stored orbit arrays are refreshed only by the
			// dimension change handlers below.
			NotifySeriesModified();
		}

		/// <summary>Updates the data identifier</summary>
		public override void UpdateDataIdentifier(ISeriesDataIdentifier seriesDataIdentifier)
		{
			DataIdentifier = seriesDataIdentifier; 
		}



		/// <summary>Returns the minimum and maximum value of a SeriesDimension (efficient implementation)</summary>
		public override bool GetValueRange<T>(ISeriesDimension dimension, out T minValue, out T maxValue)
		{
			try
			{
				Lock.EnterReadLock();

				// An empty series returns false before any dimension is looked at, so the Min and
				// Max calls in the later branches always see at least one orbit.
				if (!m_orbitInfos.Any())
				{
					minValue = default(T);
					maxValue = default(T);
					return false;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.X))
				{
					if (m_orbitInfos.Any())
					{
						// Each orbit reports its own minimum and maximum, and the series range is
						// the smallest minimum and largest maximum across orbits. An orbit with an
						// empty X array reports 0, which can pull the range towards zero.
						minValue = (T)(object)m_orbitInfos.Values.Min(s => s.MinX);
						maxValue = (T)(object)m_orbitInfos.Values.Max(s => s.MaxX);
						return true;
					}
					else
					{
						minValue = default(T);
						maxValue = default(T);
						return false;
					}
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Y))
				{
					if (m_orbitInfos.Any())
					{
						minValue = (T)(object)m_orbitInfos.Values.Min(s => s.MinY);
						maxValue = (T)(object)m_orbitInfos.Values.Max(s => s.MaxY);
						return true;
					}
					else
					{
						minValue = default(T);
						maxValue = default(T);
						return false;
					}
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Points))
				{
					// Points are counted from 0 up to one less than the largest point count of any orbit.
					minValue = (T) (object) 0f;
					// Example: orbits with 128 and 256 points give the range 0 to 255. The values
					// are boxed floats, so T must be float or the cast throws.
					maxValue = (T) (object) (float) (m_orbitInfos.Values.Max(o => o.PointCount) - 1);
					return true;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
				{
					// Keys are sorted, so the first and last keys are the earliest and latest
					// timestamps. T must be DateTime here.
					minValue = (T)(object)m_orbitInfos.Keys.First();
					maxValue = (T)(object)m_orbitInfos.Keys.Last();
					return true;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
				{
					// NaN entries for missing speeds do not take part in Min and Max.
					var availableSpeeds = m_rotationSpeedValues.Where(v => !float.IsNaN(v)).ToList();
					// Example: speeds [NaN, 1200, 1500] give 1200 to 1500, while [NaN, NaN] gives
					// false with default values.
					if (!availableSpeeds.Any())
					{
						minValue = default(T);
						maxValue = default(T);
						return false;
					}
					minValue = (T)(object)availableSpeeds.Min();
					maxValue = (T)(object)availableSpeeds.Max();

					return true;
				}
				throw new NotSupportedException("Dimension " + dimension.DimensionType.Name + " is not supported");
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Returns the minimum and maximum value of a SeriesDimension (efficient implementation)</summary>
		public override bool GetValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue)
		{
			try
			{
				Lock.EnterReadLock();
				// Only X and Y have full scale display values. Time, RotationSpeed and Points
				// return NaN and false here, whereas GetFsdValue throws for them.
				if (!m_orbitInfos.Any())
				{
					minValue = float.NaN;
					maxValue = float.NaN;
					return false;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.X))
				{
					if (m_orbitInfos.Any())
					{
						minValue = m_orbitInfos.Values.Min(s => s.MinXFsd);
						maxValue = m_orbitInfos.Values.Max(s => s.MaxXFsd);
						return true;
					}
					else
					{
						minValue = float.NaN;
						maxValue = float.NaN;
						return false;
					}
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Y))
				{
					if (m_orbitInfos.Any())
					{
						minValue = m_orbitInfos.Values.Min(s => s.MinYFsd);
						maxValue = m_orbitInfos.Values.Max(s => s.MaxYFsd);
						return true;
					}
					else
					{
						minValue = float.NaN;
						maxValue = float.NaN;
						return false;
					}
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
				{
					minValue = float.NaN;
					maxValue = float.NaN;
					return false;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
				{
					minValue = float.NaN;
					maxValue = float.NaN;
					return false;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Points))
				{
					minValue = float.NaN;
					maxValue = float.NaN;
					return false;
				}
				throw new NotSupportedException("Dimension " + dimension.DimensionType.Name + " is not supported");
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Returns the count of all values with the defined quality (OrbitData)</summary>
		public override int GetQualityCount(LantariaQuality quality)
		{
			try
			{
				Lock.EnterReadLock();
				// Counts orbits, not points: each filtered orbit counts once with its item's
				// quality.
				return m_orbitInfos.Values.Count(s => s.DataItem.Quality.Equals(quality));
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Returns all the errors of all DataItems in the visible TimeRange</summary>
		public override IEnumerable<string> GetQualityErrors()
		{
			try
			{
				Lock.EnterReadLock();
				return m_orbitInfos.Values.SelectMany(s => s.DataItem.QualityErrors);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Reference level changes still go through the shared float dimension handler, even though
		/// decibel values are not supported.
		/// </summary>
		public override void HandleSeriesDimensionFloatUseDecibelsAutoReferenceLevelChanged(ISeriesDimensionFloat dimension)
		{
			HandleSeriesDimensionFloatChanged(dimension);
		}

		public override void HandleSeriesDimensionFloatDecibelsManualReferenceLevelChanged(ISeriesDimensionFloat dimension)
		{
			HandleSeriesDimensionFloatChanged(dimension);
		}


		/// <summary>Returns the number of points on the defined index1 (number of points per measurement)</summary>
		public override int GetPointCountAtIndex1(int index1)
		{
			// index1 is ignored. The result is the number of orbits, which is how many points lie
			// along index2 at any fixed index1.
			return OrbitsCount;
		}

		/// <summary>Returns the number of points on the defined index2 (number of orbits)</summary>
		public override int GetPointCountAtIndex2(int index2)
		{
			try
			{
				Lock.EnterReadLock();

				// A fractional index2 is truncated to the orbit on its left. An out-of-range index
				// gives 0 instead of throwing.
				return index2 < 0 || index2 > m_orbitInfos.Count - 1 ? 0 : m_orbitInfos.Values[index2].PointCount;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Checks if the indexes are in the range</summary>
		public override bool IsValidPosition(double index1, double index2)
		{
			// NaN compares false against every bound below and would get past them, so it is
			// rejected here first.
			if(double.IsNaN(index1) || double.IsNaN(index2))
			{
				return false;
			}

			try
			{
				Lock.EnterReadLock();

				// index2 may go up to Count - 1. A fractional index2 is therefore strictly below
				// Count - 1, so the right neighbour (int)index2 + 1 always exists.
				if (index2 < 0 || index2 > m_orbitInfos.Count - 1 || index1 < 0)
				{
					return false;
				}

				var data = m_orbitInfos.Values[(int) index2];
				// The point index must fit the left orbit's point count. Example: with 100 points,
				// index1 may go up to 99, and 99.5 is rejected.
				if (index1 > data.PointCount - 1)
				{
					return false;
				}

				if (index2.HasDecimals()) //interpolated orbit
				{
					// Between two orbits, the point must exist in both, because values are
					// interpolated from the left and right orbit at the same index1.
					data = m_orbitInfos.Values[(int)index2+1];

					if (index1 > data.PointCount - 1)
					{
						return false;
					}
				}
				return true;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Returns which index (1 or 2) corresponds to this dimension</summary>
		public override IndexNumberForSeries2Indexes GetIndexNumberForDimensionType(SeriesDimensionType dimensionType)
		{
			if (dimensionType.Equals(SeriesDimensionType.X))
			{
				return IndexNumberForSeries2Indexes.Index1;
			}
			if (dimensionType.Equals(SeriesDimensionType.Y))
			{
				return IndexNumberForSeries2Indexes.None;
			}
			if (dimensionType.Equals(SeriesDimensionType.Points))
			{
				return IndexNumberForSeries2Indexes.Index1;
			}
			if (dimensionType.Equals(SeriesDimensionType.Time))
			{
				return IndexNumberForSeries2Indexes.Index2;
			}
			if (dimensionType.Equals(SeriesDimensionType.RotationSpeed))
			{
				return IndexNumberForSeries2Indexes.Index2;
			}
			throw new NotSupportedException("Dimension " + dimensionType.Name + " is not supported");
		}

		/// <summary>Returns a value on the coordinates of index1, index2 and dimension</summary>
		public override bool GetValue<T>(double index1, double index2, ISeriesDimension dimension, out T value)
		{
			if (dimension == null)																// assert
			{
				throw new ArgumentNullException("dimension");
			}

			try
			{
				Lock.EnterReadLock();

				// Only index2 is checked here. index1 is checked point by point inside the TryGet
				// helpers through IsValidPosition.
				if (index2 < 0 || index2 > m_orbitInfos.Count - 1)
				{
					value = default(T);
					return false;
				}

				float tmp;
				bool result;
				if (dimension.DimensionType.Equals(SeriesDimensionType.X))
				{
					// X and Y share the interpolating GetValue below and differ only in which
					// per-orbit array the delegate reads.
					result = GetValue(index1, index2, TryGetXValue, out tmp);
				}
				else if (dimension.DimensionType.Equals(SeriesDimensionType.Y))
				{
					result = GetValue(index1, index2, TryGetYValue, out tmp);
				}
				else if (dimension.DimensionType.Equals(SeriesDimensionType.Points))
				{
					// The Points value is the index itself, so 12.5 returns 12.5 without checking
					// the orbit's point count.
					value = (T) (object) (float) index1;
					return true;
				}
				else if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
				{
					DateTime dtValue;
					// Time depends on index2 only, and index1 is ignored.
					result = TryGetTime(index2, out dtValue);
					value = (T) (object) dtValue;
					return result;
				}
				else if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
				{
					// The speed is read from the parallel speed list by index2. It can be NaN for
					// orbits without a speed.
					result = SeriesHelper.GetValueFromIndex(index2, m_rotationSpeedValues, out tmp);
				}
				else
				{
					throw new NotSupportedException("Dimension " + dimension.DimensionType.Name + " is not supported");
				}
				// Only the X, Y and RotationSpeed branches reach this line, and each produces a
				// float, so T must be float.
				value = (T)(object)tmp;
				return result;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Returns FullScaleDisplay values on the coordinates of index1, index2 and dimension</summary>
		public override bool GetFsdValue(double index1, double index2, ISeriesDimension dimension, out float value)
		{
			if (dimension == null)															// assert
			{
				throw new ArgumentNullException("dimension");
			}
			try
			{
				Lock.EnterReadLock();
				if (index2 < 0 || index2 > m_orbitInfos.Count - 1)
				{
					value = float.NaN;
					return false;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.X))
				{
					// Uses the same interpolation as GetValue but reads the full scale display
					// arrays instead.
					return GetValue(index1, index2, TryGetXFsdValue, out value);
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Y))
				{
					return GetValue(index1, index2, TryGetYFsdValue, out value);
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Time) || dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed) || dimension.DimensionType.Equals(SeriesDimensionType.Points))
				{
					throw new InvalidOperationException("Callable only for SeriesDimension type X and Y, for " + dimension.DimensionType.Name);
				}
				throw new NotSupportedException("Dimension " + dimension.DimensionType.Name + " is not supported");
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Returns all the values on the defined index1 and SeriesDimension (as they are shown in the graph)</summary>
		public override T[] GetValuesAtIndex1<T>(double index1, ISeriesDimension dimension)
		{
			// Only negative values are screened out here. An index1 beyond an orbit's length gives
			// NaN for that orbit, not an empty array.
			if (index1 < 0)																// assert
			{
				return new T[0];
			}
			try
			{
				Lock.EnterReadLock();
				if (dimension.DimensionType.Equals(SeriesDimensionType.X))
				{
					var index1A = (int)index1;
					// Returns one value per orbit, in timestamp order: each orbit gives its X
					// value at point index1A, or NaN if it has fewer points. Example: orbits with
					// 4 and 2 X values and index1 = 3 give [x3, NaN].
					var res1 = m_orbitInfos.Values.Select(o => index1A < o.XValues.Length ? o.XValues[index1A] : float.NaN).ToArray();
					if (index1.HasDecimals())
					{
						var index1B = index1A+1;
						var res2 = m_orbitInfos.Values.Select(o => index1B < o.XValues.Length ? o.XValues[index1B] : float.NaN).ToArray();
						// A fractional index1 interpolates the arrays at the two neighbouring
						// points element by element. Example: index1 = 2.4 uses points 2 and 3 of
						// every orbit.
						return LantariaMath.InterpolateArrays((float)index1, index1A, index1B, res1, res2).Select(v => (T)(object)v).ToArray();
					}
					return res1.Select(v => (T)(object)v).ToArray();
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Y))
				{
					var index1A = (int)index1;
					var res1 = m_orbitInfos.Values.Select(o => index1A < o.YValues.Length ? o.YValues[index1A] : float.NaN).ToArray();
					if (index1.HasDecimals())
					{
						var index1B = index1A+1;
						var res2 = m_orbitInfos.Values.Select(o => index1B < o.YValues.Length ? o.YValues[index1B] : float.NaN).ToArray();
						return LantariaMath.InterpolateArrays((float)index1, index1A, index1B, res1, res2).Select(v => (T)(object)v).ToArray();
					}
					return res1.Select(v => (T)(object)v).ToArray();
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Points))
				{
					throw new InvalidOperationException("Callable only for SeriesDimension type X or Y");
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
				{
					// Time and speed do not depend on index1. Every orbit's timestamp or speed is
					// returned, so the array has one entry per orbit, the same length as the X and
					// Y results.
					return m_orbitInfos.Keys.Select(v => (T)(object)v).ToArray();
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
				{
					return m_rotationSpeedValues.Select(v => (T)(object)v).ToArray();
				}
				throw new NotSupportedException("Dimension " + dimension.DimensionType.Name + " is not supported");
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Returns all the values on the defined index2 and SeriesDimension (as they are shown in the graph)</summary>
		public override T[] GetValuesAtIndex2<T>(double index2, ISeriesDimension dimension)
		{
			// index2 may be fractional up to Count - 1. An index outside that span gives an empty
			// array.
			if (index2 < 0 || index2 > m_orbitInfos.Count - 1) // assert
			{
				return new T[0];
			}

			try
			{
				Lock.EnterReadLock();
				var index2A = (int)index2;
				var data = m_orbitInfos.Values[index2A];
				if (dimension.DimensionType.Equals(SeriesDimensionType.X))
				{
					// A whole index2 returns this orbit's X values. A fractional one interpolates
					// element by element between this orbit and the next.
					var res1 = data.XValues;
					if (index2.HasDecimals())
					{
						var index2B = index2A + 1;
						var res2 = m_orbitInfos.Values[index2B].XValues;
						return LantariaMath.InterpolateArrays((float)index2, index2A, index2B, res1, res2).Select(v => (T)(object)v).ToArray();
					}
					return res1.Select(v => (T)(object)v).ToArray();
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Y))
				{
					var res1 = data.YValues;
					if (index2.HasDecimals())
					{
						var index2B = index2A + 1;
						var res2 = m_orbitInfos.Values[index2B].YValues;
						return LantariaMath.InterpolateArrays((float)index2, index2A, index2B, res1, res2).Select(v => (T)(object)v).ToArray();
					}
					return res1.Select(v => (T)(object)v).ToArray();
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Time))
				{
					DateTime res;
					if (index2.HasDecimals())
					{
						var index2B = index2A + 1;
						var res1 = m_orbitInfos.Keys[index2A];
						var res2 = m_orbitInfos.Keys[index2B];
						res = LantariaMath.Interpolate(index2, index2A, index2B, res1, res2);
					}
					else
					{
						res = m_orbitInfos.Keys[index2A];
					}
					// The timestamp is repeated once per point of the left orbit, so the result
					// lines up point for point with the X and Y arrays. Example: 256 points give
					// 256 copies.
					var pointCount = data.PointCount;
					var values = new T[pointCount];
					for (var i = 0; i < pointCount; i++)
					{
						values[i] = (T)(object)res;
					}
					return values;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
				{
					float res;
					if (index2.HasDecimals())
					{
						var index2B = index2A + 1;
						var res1 = m_rotationSpeedValues[index2A];
						var res2 = m_rotationSpeedValues[index2B];
						// For a fractional index2, the speeds of the two neighbouring orbits are
						// interpolated, then repeated once per point of the left orbit.
						res = LantariaMath.Interpolate((float)index2, index2A, index2B, res1, res2);
					}
					else
					{
						res = m_rotationSpeedValues[index2A];
					}
					var pointCount = data.PointCount;
					var values = new T[pointCount];
					for (var i = 0; i < pointCount; i++)
					{
						values[i] = (T)(object)res;
					}
					return values;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Points))
				{
					var count = data.PointCount;
					// Gives 0, 1, ..., PointCount - 1 of the left orbit, as floats.
					return Enumerable.Range(0, count).Select(v => (T)(object)(float)v).ToArray();
				}
				throw new NotSupportedException("Dimension " + dimension.DimensionType.Name + " is not supported");
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Returns all FullScaleDisplay values on the defined index1 and SeriesDimension (as they are shown in the graph)</summary>
		public override float[] GetFsdValuesAtIndex1(double index1, ISeriesDimension dimension)
		{
			if (index1 < 0)									// assert
			{
				return new float[0];
			}
			try
			{
				Lock.EnterReadLock();

				if (dimension.DimensionType.Equals(SeriesDimensionType.X))
				{
					//index1 is exactly at the same position of a measurement point
					var index1A = (int)index1;
					var res1 = m_orbitInfos.Values.Select(o => index1A < o.XFsdValues.Length ? o.XFsdValues[index1A] : float.NaN).ToArray();
					//index1 is interpolated
					if (index1.HasDecimals())
					{
						var index1B = index1A+1;
						var res2 = m_orbitInfos.Values.Select(o => index1B < o.XFsdValues.Length ? o.XFsdValues[index1B] : float.NaN).ToArray();
						return LantariaMath.InterpolateArrays((float)index1, index1A, index1B, res1, res2);
					}
					return res1;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Y))
				{
					//index1 is exactly at the same position of a measurement point
					var index1A = (int)index1;
					var res1 = m_orbitInfos.Values.Select(o => index1A < o.YFsdValues.Length ? o.YFsdValues[index1A] : float.NaN).ToArray();
					//index1 is interpolated
					if (index1.HasDecimals())
					{
						var index1B = index1A+1;
						var res2 = m_orbitInfos.Values.Select(o => index1B < o.YFsdValues.Length ? o.YFsdValues[index1B] : float.NaN).ToArray();
						return LantariaMath.InterpolateArrays((float)index1, index1A, index1B, res1, res2);
					}
					return res1;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Time) || dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed) || dimension.DimensionType.Equals(SeriesDimensionType.Points))
				{
					throw new InvalidOperationException("Callable only for SeriesDimension type X and Y, for " + dimension.DimensionType.Name);
				}
				throw new NotSupportedException("Dimension " + dimension.DimensionType.Name + " is not supported");
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Returns all FullScaleDisplay values on the defined index2 and SeriesDimension (as they are shown in the graph)</summary>
		public override float[] GetFsdValuesAtIndex2(double index2, ISeriesDimension dimension)
		{
			if (index2 < 0 || index2 > m_orbitInfos.Count -1 )		// assert
			{
				return new float[0];
			}

			try
			{
				Lock.EnterReadLock();

				var index2A = (int)index2;
				var data = m_orbitInfos.Values[index2A];
				if (dimension.DimensionType.Equals(SeriesDimensionType.X))
				{
					var res1 = data.XFsdValues;
					//index2 is interpolated
					if (index2.HasDecimals())
					{
						var index2B = index2A + 1;

						var res2 = m_orbitInfos.Values[index2B].XFsdValues;
						return LantariaMath.InterpolateArrays((float)index2, index2A, index2B, res1, res2);
					}
					// Without interpolation, the orbit's own stored array is returned, not a copy.
					// A caller writing into it changes that orbit's values until they are
					// recomputed.
					return res1;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Y))
				{
					var res1 = data.YFsdValues;
					//index2 is interpolated
					if (index2.HasDecimals())
					{
						var index2B = index2A + 1;
						var res2 = m_orbitInfos.Values[index2B].YFsdValues;
						return LantariaMath.InterpolateArrays((float)index2, index2A, index2B, res1, res2);
					}
					return res1;
				}
				if (dimension.DimensionType.Equals(SeriesDimensionType.Time) || dimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed) || dimension.DimensionType.Equals(SeriesDimensionType.Points))
				{
					throw new InvalidOperationException("Callable only for SeriesDimension type X and Y, for " + dimension.DimensionType.Name);
				}
				throw new NotSupportedException("Dimension " + dimension.DimensionType.Name + " is not supported");
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		#region Decibel (no decibel support)

		/// <summary>
		/// Each decibel accessor in this region reports no data: false with a default or NaN value,
		/// or an empty array.
		/// </summary>
		public override bool GetDecibelValue<T>(double index1, double index2, ISeriesDimension dimension, out T value)
		{
			value = default(T);
			return false;
		}

		public override bool GetDecibelFsdValue(double index1, double index2, ISeriesDimension dimension, out float value)
		{
			value = float.NaN;
			return false;
		}

		public override T[] GetDecibelValuesAtIndex1<T>(double index1, ISeriesDimension dimension)
		{
			return new T[0];
		}

		public override T[] GetDecibelValuesAtIndex2<T>(double index2, ISeriesDimension dimension)
		{
			return new T[0];
		}

		public override float[] GetDecibelFsdValuesAtIndex1(double index1, ISeriesDimension dimension)
		{
			return new float[0];
		}

		public override float[] GetDecibelFsdValuesAtIndex2(double index2, ISeriesDimension dimension)
		{
			return new float[0];
		}

		#endregion


		/// <summary>Returns which index1 and index2 are corresponding to the given cursors positions and the two selected dimensions. </summary>
		public override void GetIndexes(CursorDataPointValues cursorDataPointValues1, CursorDataPointValues cursorDataPointValues2, out IndexMode indexMode1, out IndexMode indexMode2, out double index1, out double index2)
		{
			try
			{
				Lock.EnterReadLock();

				// index2 is resolved first because the index1 lookups need to know which orbit, or
				// pair of orbits, the cursor is on.
				if (m_orbitInfos.Count == 0)
				{
					indexMode1 = IndexMode.OutOfRange;
					indexMode2 = IndexMode.OutOfRange;
					index1 = double.NaN;
					index2 = double.NaN;
					return;
				}

				if (cursorDataPointValues2.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Time))
				{
					// The second cursor picks the orbit either by time or by speed together with
					// its associated time.
					indexMode2 = GetIndex2FromTime((DateTime)cursorDataPointValues2.CursorValueForReferenceDimension, out index2);
				}
				else if (cursorDataPointValues2.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
				{
					indexMode2 = GetIndex2FromSpeedAndTime(
						(float)cursorDataPointValues2.CursorValueForReferenceDimension,
						cursorDataPointValues2.AssociatedTimeValue,
						out index2);
				}
				else
				{
					throw new InvalidOperationException("cursorDataPointValues2 is not a valid dimension type. It is of type " + cursorDataPointValues2.ReferenceDimension.DimensionType.Name + ". Expected values are Time or RotationSpeed.");
				}

				// If no orbit matches, index1 cannot be placed either, so both indexes are
				// reported out of range.
				if (indexMode2 == IndexMode.OutOfRange)
				{
					index1 = double.NaN;
					indexMode1 = IndexMode.OutOfRange;
					return;
				}

				if (cursorDataPointValues1.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.X))
				{
					indexMode1 = GetIndex1FromX((float)cursorDataPointValues1.CursorValueForReferenceDimension, index2, out index1);
					return;
				}

				if (cursorDataPointValues1.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Y))
				{
					indexMode1 = GetIndex1FromY((float)cursorDataPointValues1.CursorValueForReferenceDimension, index2, out index1);
					return;
				}

				if (cursorDataPointValues1.ReferenceDimension.DimensionType.Equals(SeriesDimensionType.Points))
				{
					indexMode1 = GetIndex1FromPoint((float)cursorDataPointValues1.CursorValueForReferenceDimension, index2, out index1);
					return;
				}

				throw new InvalidOperationException("cursorDataPointValues2 is not a valid dimension type. It is of type " + cursorDataPointValues1.ReferenceDimension.DimensionType.Name + ". Expected values are X, Y or Points.");
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Is implemented with polymorphism with seriescordcloud only for scalars</summary>
		public override LantariaQuality GetQuality(double index1, double index2)
		{
			try
			{
				Lock.EnterReadLock();

				// An out-of-range index2 throws here, whereas GetQualityErrors returns an empty
				// result for the same input.
				if (index2 < 0 || index2 > m_orbitInfos.Count - 1)
				{
					throw new ArgumentOutOfRangeException("index2");
				}

				if (index2.HasDecimals()) //interpolated orbit
				{
					var leftIndex = (int)index2;
					var rightIndex = leftIndex+1;

					var leftQuality = m_orbitInfos.Values[leftIndex].DataItem.Quality;
					var rightQuality = m_orbitInfos.Values[rightIndex].DataItem.Quality;
					// Between two orbits, the qualities of both neighbours are combined by the
					// same helper GlobalQuality uses. index1 plays no part.
					return LantariaQualityHelper.GetGlobalQuality(leftQuality, rightQuality);
				}
				return m_orbitInfos.Values[(int)index2].DataItem.Quality;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Returns all the quality errors of the dataItem at the given indices</summary>
		public override IEnumerable<string> GetQualityErrors(double index1, double index2)
		{
			try
			{
				Lock.EnterReadLock();

				if (index2 < 0 || index2 > m_orbitInfos.Count - 1)
				{
					return new string[0];
				}

				if (index2.HasDecimals()) //interpolated orbit
				{
					var leftIndex = (int)index2;
					var rightIndex = leftIndex+1;

					var leftErrors = m_orbitInfos.Values[leftIndex].DataItem.QualityErrors;
					var rightErrors = m_orbitInfos.Values[rightIndex].DataItem.QualityErrors;
					// The errors of both neighbouring orbits are merged without duplicates.
					return leftErrors.Union(rightErrors).Distinct();
				}
				return m_orbitInfos.Values[(int)index2].DataItem.QualityErrors;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>Tries to get the indexes (side1, side2) for the min and max values in the given range.
		/// Returns true of false wheter the search could be performed at all. Returns false if the dataseries is empty. Returns true with index == -1 if the visible orbits are all empty.</summary>
		public override bool TryGetIndexOfMinMaxAmplitudeInRange(IEnumerable<ISeriesDimensionRange> dimensionRanges, out int index1OfMin, out int index1OfMax, out int index2OfMin, out int index2OfMax)
		{
			try
			{
				Lock.EnterReadLock();

				// All outputs start at -1, and both amplitudes start at NaN to mark that no
				// candidate has been seen yet.
				index1OfMin = -1;
				index1OfMax = -1;
				index2OfMin = -1;
				index2OfMax = -1;
				var minAmplitude = float.NaN;
				var maxAmplitude = float.NaN;
				if (!m_orbitInfos.Any())
				{
					return false;
				}

				var tempAmplitude = float.NaN;
				// Time and RotationSpeed ranges filter whole orbits. Every other range filters
				// single points and must be a float range, or the cast below throws.
				var xyRanges = dimensionRanges.Where(r => r.SeriesDimensionType.Equals(SeriesDimensionType.RotationSpeed) || r.SeriesDimensionType.Equals(SeriesDimensionType.Time));
				var valueRanges = dimensionRanges.Except(xyRanges);

				for (var index2 = 0; index2 < m_orbitInfos.Count; index2 ++) //iterate over orbits first
				{
					// An orbit is scanned only if it lies inside every orbit-level range. With no
					// such ranges, All returns true and every orbit is scanned.
					if (xyRanges.All(r => IsOrbitInRange(index2, r)))		//check for time and speed range
					{
						var pointCountOfCurrentOrbit = m_orbitInfos.Values[index2].PointCount;
						for (var index1 = 0; index1 < pointCountOfCurrentOrbit; index1++)
						{
							// A point counts when its values fall inside all point-level ranges
							// and its Y value can be read, and that Y value is the amplitude
							// compared. Only strictly smaller or larger amplitudes replace the
							// current ones, so ties keep the first point found.
							if (valueRanges.All(r => IsValueAtIndexesInSeriesDimensionRange(index1, index2, (SeriesDimensionRange<float>) r)) && TryGetYValue(index1, index2, out tempAmplitude))
							{
								if (float.IsNaN(minAmplitude) || tempAmplitude < minAmplitude)
								{
									minAmplitude = tempAmplitude;
									index1OfMin = index1;
									index2OfMin = index2;
								}
								if (float.IsNaN(maxAmplitude) || tempAmplitude > maxAmplitude)
								{
									maxAmplitude = tempAmplitude;
									index1OfMax = index1;
									index2OfMax = index2;
								}
							}
						}
					}
				}

				// Returns true only if at least one point qualified. If orbits exist but none of
				// their points qualify, it returns false with every index at -1.
				return index1OfMin != -1 && index1OfMax != -1 && index2OfMin != -1 && index2OfMax != -1;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		public override void HandleSeriesDimensionFloatUnitChanged(ISeriesDimensionFloat seriesDimension)
		{
			HandleSeriesDimensionFloatChanged(seriesDimension);
		}

		public override void HandleSeriesDimensionFloatRectifierChanged(ISeriesDimensionFloat seriesDimension)
		{
			HandleSeriesDimensionFloatChanged(seriesDimension);
		}

		public override void HandleSeriesDimensionFloatAngleConventionChanged(ISeriesDimensionFloat seriesDimension)
		{
			HandleSeriesDimensionFloatChanged(seriesDimension);
		}

		public float GetRotationSpeed(int index2, Unit unit)
		{
			// index2 is a whole orbit index here, and an out-of-range value throws instead of
			// returning NaN.
			if (index2 < 0 || index2 >= m_rotationSpeedValues.Count)
			{
				throw new ArgumentOutOfRangeException("index2");
			}

			float rotationSpeed;
			if (!SeriesHelper.GetValueFromIndex(index2, m_rotationSpeedValues, out rotationSpeed))
			{
				return float.NaN;
			}

			// The stored speed goes through unit.ConvertFromReference to give the value in the
			// requested unit.
			return unit.ConvertFromReference(rotationSpeed);
		}

		public override void Dispose()
		{
			// This series disposes the data item collection it was given, so that collection must
			// not be used after the series is disposed.
			m_dataItemCollection.Dispose();

			base.Dispose();
			UnregisterItemCollectionEvents();

			SeriesDimensions.Clear();
		}

		/// <summary>Returns the time value on the given index2</summary>
		protected override bool TryGetTime(double index1, double index2, out DateTime value)
		{
			// index1 is ignored, because every point of an orbit shares the orbit's timestamp.
			return TryGetTime(index2, out value);
		}

		protected override void HandleQualityDataFilterDefinitionChanged(SeriesQualityFilterDefinition oldQualityFilterDefinition, SeriesQualityFilterDefinition newQualityFilterDefinition)
		{
			try
			{
				Lock.EnterReadLock();
				// Quick exit: if every orbit now shown still passes the filter, and the number of
				// unfiltered items that pass equals the shown count, the shown set is unchanged
				// and nothing is rebuilt or raised.
				if(m_orbitInfos.Count(s => m_dataItemQualityFilter.IsValid(s.Value.DataItem)) == OrbitsCount &&
					m_unfilteredOrbitDataItems.Count(s => m_dataItemQualityFilter.IsValid(s.Value)) == OrbitsCount)
				{
					// nothing changed

					return;
				}
			}
			finally
			{
				Lock.ExitReadLock();
			}

			try
			{
				Lock.EnterUpgradeableReadLock();

				int prevOrbitCount;

				try
				{
					Lock.EnterWriteLock();

					// The previous count is taken before clearing, so a Remove entry can be raised
					// for each old index.
					prevOrbitCount = m_orbitInfos.Count;

					m_orbitInfos.Clear();
					m_rotationSpeedValues.Clear();

					// InitializeOrbits rebuilds from the unfiltered list, which is kept.
					// InitializeRotationSpeedValues must follow so the speed list matches the new
					// orbit list.
					InitializeOrbits();
					InitializeRotationSpeedValues();
				}
				finally
				{
					Lock.ExitWriteLock();
				}

				var indexes = new List<KeyValuePair<OperationType, int>>();
				if (prevOrbitCount > 0)
				{
					// Listeners get a full reset: removals from the highest index down, so each
					// index is still valid when applied, then additions from 0 upward. Example: 3
					// orbits before and 2 after give Remove 2, 1, 0, then Add 0, 1.
					indexes.AddRange(Enumerable.Range(0, prevOrbitCount).OrderByDescending(i => i).Select(i => new KeyValuePair<OperationType, int>(OperationType.Remove, i)));
				}

				if (OrbitsCount > 0)
				{
					indexes.AddRange(Enumerable.Range(0, OrbitsCount).Select(i => new KeyValuePair<OperationType, int>(OperationType.Add, i)));
				}

				NotifyOrbitsChanged(indexes);
			}
			finally
			{
				Lock.ExitUpgradeableReadLock();
			}

			NotifySeriesModified();
		}

		//-----------------------------------------------------------------------------------------------------------------
		//--------------------------------------------- OrbitSeries : FUNCTIONS --------------------------------------
		//-----------------------------------------------------------------------------------------------------------------
		private void InitializeSeriesDimensions()
		{
			float minXValue;
			float maxXValue;
			float minYValue;
			float maxYValue;
			// X and Y get the entity's physical quantity, default unit and rectifiers. Their full
			// display ranges come from the entity, not from the measured orbits.
			OrbitSeriesHelper.GetMinMaxFullDisplayValues(m_dataEntity, out minXValue, out maxXValue, out minYValue, out maxYValue);
			var xDimension = new SeriesDimensionFloat(SeriesDimensionType.X, this, m_dataEntity.PhysicalQuantity, m_dataEntity.DefaultUnit, new FloatRange(minXValue, maxXValue), m_dataEntity.PreferredRectifier, m_dataEntity.PreferredRectifier, m_dataEntity.MeasuredDataRectifier, null, 1);
			var yDimension = new SeriesDimensionFloat(SeriesDimensionType.Y, this, m_dataEntity.PhysicalQuantity, m_dataEntity.DefaultUnit, new FloatRange(minYValue, maxYValue), m_dataEntity.PreferredRectifier, m_dataEntity.PreferredRectifier, m_dataEntity.MeasuredDataRectifier, null, 1);

			float rotationMetaDataMinValue;
			float rotationMetaDataMaxValue;
			// The speed dimension gets a full display range only if the entity provides one;
			// otherwise it gets null. Points uses the generic quantity and has no range.
			FloatRange rotationSpeedFullDisplayRange = null;
			if (m_dataEntity.TryGetMinMaxRotationSpeedFullDispayValuesInMeasuredRectifier(out rotationMetaDataMinValue,
				out rotationMetaDataMaxValue))
			{
				rotationSpeedFullDisplayRange = new FloatRange(rotationMetaDataMinValue, rotationMetaDataMaxValue);
			}
			var rotationSpeedDimension = new SeriesDimensionFloat(SeriesDimensionType.RotationSpeed, this, SystemUnitsProvider.PhysicalQuantities.RotationSpeed, SystemUnitsProvider.PhysicalQuantities.RotationSpeed.DefaultUnit, rotationSpeedFullDisplayRange);
			var pointDimension = new SeriesDimensionFloat(SeriesDimensionType.Points, this, SystemUnitsProvider.PhysicalQuantities.Generic, SystemUnitsProvider.PhysicalQuantities.Generic.DefaultUnit, null);

			// The rest of the class looks dimensions up by type in SeriesDimensions, so all five
			// keys must be present.
			SeriesDimensions.Add(SeriesDimensionType.X, xDimension);
			SeriesDimensions.Add(SeriesDimensionType.Y, yDimension);
			SeriesDimensions.Add(SeriesDimensionType.Time, new SeriesDimensionDateTime(SeriesDimensionType.Time, this));
			SeriesDimensions.Add(SeriesDimensionType.RotationSpeed, rotationSpeedDimension);
			SeriesDimensions.Add(SeriesDimensionType.Points, pointDimension);
		}

		private void InitializeRotationSpeedValues()
		{
			var rotationSpeedDimension = (SeriesDimensionFloat) SeriesDimensions[SeriesDimensionType.RotationSpeed];
			try
			{
				Lock.EnterWriteLock();

				// Applies the same filter to the already filtered orbits in key order, so the list
				// ends up with one entry per orbit at the matching index.
				m_rotationSpeedValues = m_orbitInfos.Values
					.Where(s => m_dataItemQualityFilter.IsValid(s.DataItem))
					.Select(s => s.DataItem.IsSpeedAvailable ? rotationSpeedDimension.ConvertValue(s.DataItem.Speed) : float.NaN).ToList();
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		private void InitializeOrbits() //private only
		{ 
			try
			{
				Lock.EnterWriteLock();

				// Called again on every rebuild, so the collection handlers are removed first and
				// then added once more each time the quality filter changes.
				UnregisterItemCollectionEvents();
				RegisterItemCollectionEvents();

				// The unfiltered list is built from the collection only once. Later rebuilds reuse
				// it, since the collection handlers keep it current. ToDictionary throws if two
				// orbit items share a timestamp.
				if (m_unfilteredOrbitDataItems == null)
				{
					m_unfilteredOrbitDataItems = new SortedList<DateTime, ILantariaOrbitDataItem>(m_dataItemCollection.OfType<ILantariaOrbitDataItem>().ToArray().ToDictionary(i => i.TimeStamp));
				}

				var xDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.X];
				var yDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.Y];

				// Each SOrbitInfo constructor computes that orbit's X and Y arrays, using the
				// current units and rectifiers of the X and Y dimensions.
				m_orbitInfos = new SortedList<DateTime, SOrbitInfo>(m_unfilteredOrbitDataItems.Where(i => m_dataItemQualityFilter.IsValid(i.Value)).Select(i => new SOrbitInfo(i.Value, xDimension, yDimension) ).ToDictionary(i => i.DataItem.TimeStamp));
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		// getValue delegate using the corresponding GetValue method
		private delegate bool SGetValueDelegate(int index1, int index2, out float value);

		/// <summary>Returns the values for the parameters passed (used by all the public GetValue function using double as this to indicate an index)</summary>
		private bool GetValue(double index1, double index2, SGetValueDelegate getValueDelegate, out float value)
		{
			// Shared by the X, Y and full scale getters: it reads whole-index values through the
			// delegate and interpolates for fractional indexes. index1 is not range-checked here;
			// an out-of-range point makes the delegate fail, giving false and NaN.
			if (index2 < 0 || index2 > m_orbitInfos.Count - 1)
			{
				value = float.NaN;
				return false;
			}

			double tempval1;
			double tempval2;

			if (index2.HasDecimals()) // interpolation needed
			{
				//get coordinates for interpolation
				var index1A = (int)index1;
				// Example: index1 = 2.5 and index2 = 1.25 read points 2 and 3 of orbits 1 and 2.
				var index1B = index1A+1;
				var index2A = (int)index2;
				var index2B = index2A+1;

				//get base values
				float leftBottomValue;
				float leftTopValue;
				// Both orbits must hold point index1A, otherwise no value is produced.
				if (!getValueDelegate(index1A, index2A, out leftBottomValue) || !getValueDelegate(index1A, index2B, out leftTopValue))
				{
					value = float.NaN;
					return false;
				}

				if (index1.HasDecimals()) //both are interpolated
				{
					float rightBottomValue;
					float rightTopValue;
					if (!getValueDelegate(index1B, index2A, out rightBottomValue) || !getValueDelegate(index1B, index2B, out rightTopValue))
					{
						value = float.NaN;
						return false;
					}

					// Interpolation runs along index1 within each orbit first, then between the
					// two orbit results along index2.
					tempval1 = LantariaMath.Interpolate(index1, index1A, index1B, leftBottomValue, rightBottomValue);
					tempval2 = LantariaMath.Interpolate(index1, index1A, index1B, leftTopValue, rightTopValue);

					value = (float)LantariaMath.Interpolate(index2, index2A, index2B, tempval1, tempval2);
					return true;
				}

				// With a whole index1 between two orbits, only the two orbits' values at index1A
				// are interpolated.
				value = (float)LantariaMath.Interpolate(index2, index2A, index2B, leftBottomValue, leftTopValue);
				return true;
			}

			if (index1.HasDecimals()) // only x is interpolated
			{
				//get coordinates for interpolation
				var index1A = (int)index1;
				var index1B = index1A+1;
				
				//get base values
				float val1;
				float val2;
				// Both neighbouring points must exist in the orbit. At the last point, a
				// fractional index1 fails because index1B is past the end.
				if (!getValueDelegate(index1A, (int)index2, out val1) || !getValueDelegate(index1B, (int)index2, out val2))
				{
					value = float.NaN;
					return false;
				}

				value = (float)LantariaMath.Interpolate(index1, index1A, index1B, val1, val2);
				return true;
			}

			//no interpolation needed
			float tempval;
			if (!getValueDelegate((int) index1, (int) index2, out tempval))
			{
				value = float.NaN;
				return false;
			}

			value = tempval;
			return true;
		}

		public bool TryGetTime(double index2, out DateTime value)
		{
			try
			{
				Lock.EnterReadLock();
				// The timestamp is looked up in the sorted keys by index2, and SeriesHelper
				// decides how a fractional index2 is handled.
				return SeriesHelper.GetValueFromIndex(index2, m_orbitInfos.Keys, out value);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		private bool TryGetXValue(int index1, int index2, out float value)
		{
			Lock.EnterReadLock();
			try
			{
				// Checks the point against the orbit's point count before reading the stored X
				// array. The three getters below follow the same pattern for their own arrays.
				if (!IsValidPosition(index1, index2))
				{
					value = float.NaN;
					return false;
				}

				value = m_orbitInfos.Values[index2].XValues[index1];
				return true;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		private bool TryGetYValue(int index1, int index2, out float value)
		{
			Lock.EnterReadLock();
			try
			{
				if (!IsValidPosition(index1, index2))
				{
					value = float.NaN;
					return false;
				}

				value = m_orbitInfos.Values[index2].YValues[index1];
				return true;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		private bool TryGetXFsdValue(int index1, int index2, out float value)
		{
			Lock.EnterReadLock();
			try
			{
				if (!IsValidPosition(index1, index2))
				{
					value = float.NaN;
					return false;
				}

				value = m_orbitInfos.Values[index2].XFsdValues[index1];
				return true;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		private bool TryGetYFsdValue(int index1, int index2, out float value)
		{
			Lock.EnterReadLock();
			try
			{
				if (!IsValidPosition(index1, index2))
				{
					value = float.NaN;
					return false;
				}

				value = m_orbitInfos.Values[index2].YFsdValues[index1];
				return true;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}


		//Orbitfunctions TimeValue<->Index
		private IndexMode GetIndex2FromTime(DateTime timeValue, out double index2)
		{
			try
			{
				Lock.EnterReadLock();
				// Timestamps are compared as ticks, so the search runs over long values.
				// SnapToPointOnIndex2 is passed on to the lookup.
				return SeriesHelper.GetIndexFromArray(timeValue.Ticks, m_orbitInfos.Keys.Select(dt => dt.Ticks).ToArray(), out index2, SnapToPointOnIndex2);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		//Orbitfunctions PointValue->Index
		private IndexMode GetIndex1FromPoint(float value, double index2, out double index1)
		{
			Lock.EnterReadLock();
			try
			{
				if (index2 < 0 || index2 > m_orbitInfos.Count - 1)
				{
					index1 = double.NaN;
					return IndexMode.OutOfRange;
				}

				//get data values for coordinates
				var dataCount = m_orbitInfos.Values[(int)index2].PointCount;

				// The cursor's point position is used directly as index1 and must be below the
				// left orbit's point count. Example: with 64 points, 63.5 is accepted and 64 is
				// not.
				if (value >= dataCount || value < 0)
				{
					index1 = double.NaN;
					return IndexMode.OutOfRange;
				}

				//index2 is interpolated
				if (index2.HasDecimals())
				{
					//get data values for coordinates
					var rightDataCount = m_orbitInfos.Values[(int)index2 + 1].PointCount;
					// Between two orbits, the right orbit must hold that point as well.
					if (value >= rightDataCount || value < 0)
					{
						index1 = double.NaN;
						return IndexMode.OutOfRange;
					}

					index1 = value;	//No interpolation when index2 is interpolated
					// A whole number means the cursor is on a data point; any other value lies
					// between two points.
					return index1.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
				}
				
				index1 = value;
				return index1.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		//Orbitfunctions RotationSpeed + Timevalue<->Index
		private IndexMode GetIndex2FromSpeedAndTime(float speedValue, DateTime dateTimeValue, out double index2)
		{
			Lock.EnterReadLock();
			try
			{
				// The two arrays are aligned by index: element i holds orbit i's speed and its
				// timestamp in ticks.
				var compArray1 = m_rotationSpeedValues.ToArray();
				var compArray2 = m_orbitInfos.Keys.Select(dt => dt.Ticks).ToArray();

				return SeriesHelper.GetIndexFrom2Arrays(speedValue, compArray1, dateTimeValue.Ticks, compArray2, out index2, SnapToPointOnIndex2);
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		//Orbitfunctions XValue->Index
		private IndexMode GetIndex1FromX(float xValue, double index2, out double index1)
		{
			Lock.EnterReadLock();
			try
			{
				if (index2 < 0 || index2 > m_orbitInfos.Count - 1)
				{
					index1 = double.NaN;
					return IndexMode.OutOfRange;
				}

				//get data values for coordinates
				var index2A = (int)index2;
				// Each orbit's X array is searched separately, since the same X value can sit at
				// different point positions in neighbouring orbits.
				var leftXValues = m_orbitInfos.Values[index2A].XValues;
				if (leftXValues == null)
				{
					index1 = double.NaN;
					return IndexMode.OutOfRange;
				}

				double index1FromLeftOrbit;
				var leftIndexmode = SeriesHelper.GetIndexFromArray(xValue, leftXValues, out index1FromLeftOrbit, SnapToPointOnIndex1);

				//index2 is interpolated
				if (index2.HasDecimals())
				{
					var rightXValues = m_orbitInfos.Values[index2A+1].XValues;
					if (rightXValues == null)
					{
						index1 = double.NaN;
						return IndexMode.OutOfRange;
					}

					double index1FromRightOrbit;
					var rightIndexmode = SeriesHelper.GetIndexFromArray(xValue, rightXValues, out index1FromRightOrbit, SnapToPointOnIndex1);

					if (leftIndexmode == IndexMode.OutOfRange || rightIndexmode == IndexMode.OutOfRange)
					{
						index1 = double.NaN;
						return IndexMode.OutOfRange;
					}

					// The point positions found in both orbits are interpolated at index2.
					// Example: index2 = 3.5 with positions 10 and 12 in orbits 3 and 4 gives a
					// position between them.
					index1 = LantariaMath.Interpolate(index2, (int) index2, (int) index2 + 1, index1FromLeftOrbit, index1FromRightOrbit);
					return index1.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
				}
				
				index1 = index1FromLeftOrbit;
				// A whole index2 uses the left orbit's position and mode unchanged.
				return leftIndexmode;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		//Orbitfunctions YValue->Index
		private IndexMode GetIndex1FromY(float yValue, double index2, out double index1)
		{
			Lock.EnterReadLock();
			try
			{
				if (index2 < 0 || index2 > m_orbitInfos.Count - 1)
				{
					index1 = double.NaN;
					return IndexMode.OutOfRange;
				}

				//get data values for coordinates
				var index2A = (int)index2;

				var leftYValues = m_orbitInfos.Values[index2A].YValues;
				if (leftYValues == null)
				{
					index1 = double.NaN;
					return IndexMode.OutOfRange;
				}

				double index1FromLeftOrbit;
				// Follows the same steps as GetIndex1FromX, using the Y arrays.
				var leftIndexmode = SeriesHelper.GetIndexFromArray(yValue, leftYValues, out index1FromLeftOrbit, SnapToPointOnIndex1);

				//index2 is interpolated
				if (index2.HasDecimals())
				{
					var rightYValues = m_orbitInfos.Values[index2A+1].YValues;
					if (rightYValues == null)
					{
						index1 = double.NaN;
						return IndexMode.OutOfRange;
					}

					double index1FromRightOrbit;
					var rightIndexmode = SeriesHelper.GetIndexFromArray(yValue, rightYValues, out index1FromRightOrbit, SnapToPointOnIndex1);

					if (leftIndexmode == IndexMode.OutOfRange || rightIndexmode == IndexMode.OutOfRange)
					{
						index1 = double.NaN;
						return IndexMode.OutOfRange;
					}

					index1 = LantariaMath.Interpolate(index2, (int) index2, (int) index2 + 1, index1FromLeftOrbit, index1FromRightOrbit);
					return index1.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
				}

				index1 = index1FromLeftOrbit;
				return leftIndexmode;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		//Orbitfunctions header
		private bool IsOrbitInRange(int index2, ISeriesDimensionRange seriesDimensionRange)
		{
			if (seriesDimensionRange.SeriesDimensionType.Equals(SeriesDimensionType.Time))
			{
				var timeRange = ((SeriesDimensionRange<DateTime>) seriesDimensionRange);
				// The time range includes both of its ends.
				var dataTime = m_orbitInfos.Keys[index2];
				return dataTime >= timeRange.MinValue && dataTime <= timeRange.MaxValue;
			}
			if (seriesDimensionRange.SeriesDimensionType.Equals(SeriesDimensionType.RotationSpeed))
			{
				var speed = m_rotationSpeedValues[index2];
				// Orbits without a speed never match a speed range.
				if (float.IsNaN(speed))
				{
					return false;
				}

				var speedRange = ((SeriesDimensionRange<float>) seriesDimensionRange);
				return speed >= speedRange.MinValue && speed <= speedRange.MaxValue;
			}
			throw new InvalidOperationException("True can not be calculated for indexes on the given dimension.");
		}

		private bool IsValueAtIndexesInSeriesDimensionRange(int index1, int index2, SeriesDimensionRange<float> seriesDimensionRange)
		{
			// Reads the value through the public GetValue for the range's dimension. A failed read
			// counts as outside the range.
			var seriesDimension = (ISeriesDimensionFloat)this[seriesDimensionRange.SeriesDimensionType];

			float dataValue;
			if (!GetValue(index1, index2, seriesDimension, out dataValue))
			{
				return false;
			}
			return dataValue >= seriesDimensionRange.MinValue && dataValue <= seriesDimensionRange.MaxValue;
		}

		private void HandleSeriesDimensionFloatChanged(ISeriesDimensionFloat seriesDimension)
		{
			if (seriesDimension == null)
			{
				throw new ArgumentNullException("seriesDimension");
			}
			try
			{
				Lock.EnterWriteLock();

				// A unit, rectifier or angle convention change on X or Y recomputes both arrays of
				// every orbit, since SOrbitInfo computes X and Y together.
				if (seriesDimension.DimensionType.Equals(SeriesDimensionType.X) || seriesDimension.DimensionType.Equals(SeriesDimensionType.Y))
				{
					foreach (var orbitInfo in m_orbitInfos.Values)
					{
						orbitInfo.InitializeXYValues();
					}
					return;
				}
				if (seriesDimension.DimensionType.Equals(SeriesDimensionType.RotationSpeed))
				{
					// A speed dimension change rebuilds the whole speed list from the orbits.
					InitializeRotationSpeedValues();
					return;
				}

				//No need to recalculate points and XYValue since these values does not depend on unit, rectifier or anglconvention

				if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Points))
				{
					return;
				}

				throw new NotSupportedException("Dimension " + seriesDimension.DimensionType.Name + " is not supported for a SeriesDimensionFloat which has changed");
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		private void NotifyOrbitsChanged(IEnumerable<KeyValuePair<OperationType, int>> indexes)
		{
			if (OrbitsChanged != null)
			{
				OrbitsChanged(this, new MultipleOrderedItemsEventsArgs<int>(indexes));
			}
		}

		private void NotifyAllOrbitsRemoved()
		{
			if (AllOrbitsRemoved != null)
			{
				AllOrbitsRemoved(this, System.EventArgs.Empty);
			}
		}

		private void RegisterItemCollectionEvents()
		{
			if (m_dataItemCollection == null)
			{
				return;
			}

			m_dataItemCollection.ItemsChanged += OnDataItemCollectionItemsChanged;
			m_dataItemCollection.ItemsCleared += OnDataItemCollectionItemsCleared;
		}

		private void UnregisterItemCollectionEvents()
		{
			if (m_dataItemCollection == null)
			{
				return;
			}

			m_dataItemCollection.ItemsChanged -= OnDataItemCollectionItemsChanged;
			m_dataItemCollection.ItemsCleared -= OnDataItemCollectionItemsCleared;
		}

		private void OnDataItemCollectionItemsChanged(ISeriesDataItemCollection sender, MultipleItemsEventArgs<ILantariaDataItem> args)
		{
			// Removals run before additions and updates. An item removed and re-added in one event
			// therefore ends up present, and update indexes refer to positions after the
			// additions.
			var indexes = new List<KeyValuePair<OperationType, int>>();

			try
			{
				// The upgradeable read lock is held across all three steps, and each step takes
				// the write lock itself.
				Lock.EnterUpgradeableReadLock();

				IEnumerable<int> tempIndexes;
				HandleDataItemCollectionItemsRemoved(args.RemovedItems, out tempIndexes);
				indexes.AddRange(tempIndexes.Select(i => new KeyValuePair<OperationType, int>(OperationType.Remove, i)));

				HandleDataItemCollectionItemsAdded(args.AddedItems, out tempIndexes);
				indexes.AddRange(tempIndexes.Select(i => new KeyValuePair<OperationType, int>(OperationType.Add, i)));

				HandleDataItemCollectionItemsUpdated(args.UpdatedItems, out tempIndexes);
				indexes.AddRange(tempIndexes.Select(i => new KeyValuePair<OperationType, int>(OperationType.Update, i)));
			}
			finally
			{
				Lock.ExitUpgradeableReadLock();
			}

			// Listeners are notified after the lock is released, even when the list is empty.
			NotifyOrbitsChanged(indexes);
		}

		private void OnDataItemCollectionItemsCleared(ISeriesDataItemCollection seriesDataItemCollection, System.EventArgs args)
		{
			try
			{
				Lock.EnterWriteLock();

				// The unfiltered, filtered and speed lists are emptied together so they stay
				// aligned.
				m_unfilteredOrbitDataItems.Clear();
				m_orbitInfos.Clear();
				m_rotationSpeedValues.Clear();
			}
			finally
			{
				Lock.ExitWriteLock();
			}

			NotifyAllOrbitsRemoved();
		}

		private void HandleDataItemCollectionItemsAdded(IEnumerable<ILantariaDataItem> items, out IEnumerable<int> indexes)
		{
			try
			{
				Lock.EnterWriteLock();
				// Every added orbit item goes into the unfiltered list whether or not it passes
				// the filter, so a later filter change can bring it in. SortedList.Add throws if
				// the timestamp is already present.
				items.OfType<ILantariaOrbitDataItem>().ForEach(i => m_unfilteredOrbitDataItems.Add(i.TimeStamp, i));
			}
			finally
			{
				Lock.ExitWriteLock();
			}

			// The filter runs on all added items; items that are not orbit items are dropped later
			// by OfType.
			var itemsWithValidQuality = items.Where(i => m_dataItemQualityFilter.IsValid(i));
			var tempIndexes = new List<int>(itemsWithValidQuality.Count());
			indexes = tempIndexes;

			if (!itemsWithValidQuality.Any())
			{
				return;
			}

			var xDimension = (ISeriesDimensionFloat) SeriesDimensions[SeriesDimensionType.X];
			var yDimension = (ISeriesDimensionFloat) SeriesDimensions[SeriesDimensionType.Y];
			var rotationSpeedDimension = (ISeriesDimensionFloat) SeriesDimensions[SeriesDimensionType.RotationSpeed];

			try
			{
				Lock.EnterWriteLock();

				// Items are inserted oldest first, so each later item in the batch lands after the
				// earlier ones. Each reported index is therefore still correct once the whole
				// batch is in.
				foreach (var item in itemsWithValidQuality.OfType<ILantariaOrbitDataItem>().ToList().OrderBy(i => i.TimeStamp))
				{
					m_orbitInfos.Add(item.TimeStamp, new SOrbitInfo(item, xDimension, yDimension));
					var index = m_orbitInfos.IndexOfKey(item.TimeStamp);
					tempIndexes.Add(index);
					// The speed is inserted at the same index so the speed list stays aligned with
					// m_orbitInfos.
					m_rotationSpeedValues.Insert(index, item.IsSpeedAvailable ? rotationSpeedDimension.ConvertValue(item.Speed) : float.NaN);
				}
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		private void HandleDataItemCollectionItemsUpdated(IEnumerable<ILantariaDataItem> items, out IEnumerable<int> newIndexes)
		{
			// Only items that pass the filter and are already shown are replaced. Their positions
			// do not change, because the timestamp key stays the same.
			var itemsWithValidQuality = items.Where(i => m_dataItemQualityFilter.IsValid(i));
			var tempIndexes = new List<int>(itemsWithValidQuality.Count());
			newIndexes = tempIndexes;

			if (!itemsWithValidQuality.Any())
			{
				return;
			}

			var xDimension = (ISeriesDimensionFloat) SeriesDimensions[SeriesDimensionType.X];
			var yDimension = (ISeriesDimensionFloat) SeriesDimensions[SeriesDimensionType.Y];
			var rotationSpeedDimension = (ISeriesDimensionFloat)SeriesDimensions[SeriesDimensionType.RotationSpeed];

			try
			{
				Lock.EnterWriteLock();
				foreach (var orbitItem in itemsWithValidQuality.OfType<ILantariaOrbitDataItem>())
				{
					// IndexOf returns -1 if the timestamp is not among the filtered orbits; such
					// an item is skipped so both lists stay aligned.
					var index = m_orbitInfos.Keys.IndexOf(orbitItem.TimeStamp);
					if (index == -1)
					{
						continue;
					}
					tempIndexes.Add(index);
					// The new SOrbitInfo recomputes the X and Y arrays from the updated item, and
					// the speed at the same index is replaced as well.
					m_orbitInfos[orbitItem.TimeStamp] = new SOrbitInfo(orbitItem, xDimension, yDimension);

					m_rotationSpeedValues[index] = orbitItem.IsSpeedAvailable ? rotationSpeedDimension.ConvertValue(orbitItem.Speed) : float.NaN;
				}
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		private void HandleDataItemCollectionItemsRemoved(IEnumerable<ILantariaDataItem> items, out IEnumerable<int> newIndexes)
		{
			var tempIndexes = new List<int>();
			newIndexes = tempIndexes;

			try
			{
				Lock.EnterWriteLock();
				// Every removed item leaves the unfiltered list, whatever its quality.
				items.Cast<ILantariaOrbitDataItem>().ForEach(i => m_unfilteredOrbitDataItems.Remove(i.TimeStamp));
			}
			finally
			{
				Lock.ExitWriteLock();
			}

			var itemsWithValidQuality = items.Where(i => m_dataItemQualityFilter.IsValid(i));
			if (!itemsWithValidQuality.Any())
			{
				return;
			}

			try
			{
				Lock.EnterWriteLock();
				// Indexes are collected from newest to oldest, so removing them in that order
				// leaves each remaining index pointing at the right orbit. Example: removing
				// orbits 2 and 5 deletes 5 first, then 2.
				foreach (var orbitItem in itemsWithValidQuality.OfType<ILantariaOrbitDataItem>().OrderByDescending(i=> i.TimeStamp))
				{
					var index = m_orbitInfos.Keys.IndexOf(orbitItem.TimeStamp);
					if (index != -1)
					{
						tempIndexes.Add(index);
					}
				}

				var indexCount = tempIndexes.Count;
				for (var i = 0; i < indexCount; i++)
				{
					var indexToDelete = tempIndexes[i];
					m_orbitInfos.RemoveAt(indexToDelete);
					// The speed entry at the same index is removed too, keeping both lists
					// aligned.
					m_rotationSpeedValues.RemoveAt(indexToDelete);
				}
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		//-----------------------------------------------------------------------------------------------------------------
		//-------------------------------------------- Private structure of Orbitseries------------------------------------
		//-----------------------------------------------------------------------------------------------------------------

		/// <summary>Combines the data items with their corresponding coordinates and display values</summary>
		private class SOrbitInfo
		{
			// use read only dimensions for thread safety. It is not garanteed that the references will be updated after changing a single property, but there shouldnt be a problem
			// with LANTARIA, since LANTARIA is disposing and recreationg the entire query! If a query is updated othermethods should be used
			private readonly ISeriesDimensionFloat m_xDimension;		
			private readonly ISeriesDimensionFloat m_yDimension;		

			/// <summary>
			/// Pairs one filtered orbit item with the X and Y arrays derived from it. The dimension
			/// references are kept so InitializeXYValues can recompute the arrays when a
			/// dimension's unit, rectifier or angle convention changes.
			/// </summary>
			public ILantariaOrbitDataItem DataItem { get; }
			public float[] XValues { get { return m_xValues; } }
			public float[] YValues { get { return m_yValues; } }
			public float[] XFsdValues { get { return m_xFsdValues; } }
			public float[] YFsdValues { get { return m_yFsdValues; } }

			private float[] m_xValues;					// List of valid points ("X")
			private float[] m_xFsdValues;				// List of valid points fullscaledisplay values ("X")
			private float[] m_yValues;					// List of valid points + (not valid with quality errors) ("Y")
			private float[] m_yFsdValues;				// List of valid points + (not valid with quality errors) fullscaledisplay values ("Y")


			public float MinX
			{
				get
				{
					// An orbit without X values reports 0 as its minimum and maximum. Every Min
					// and Max property below follows the same rule for its own array.
					return m_xValues == null || !m_xValues.Any() ? 0 : m_xValues.Min();
				}
			}
			public float MaxX
			{
				get
				{
					return m_xValues == null || !m_xValues.Any() ? 0 : m_xValues.Max();
				}
			}
			public float MinY
			{
				get
				{
					return m_yValues == null || !m_yValues.Any() ? 0 : m_yValues.Min();
				}
			}
			public float MaxY
			{
				get
				{
					return m_yValues == null || !m_yValues.Any() ? 0 : m_yValues.Max();
				}
			}
			public float MinXFsd
			{
				get
				{
					return m_xFsdValues == null || !m_xFsdValues.Any() ? 0 : m_xFsdValues.Min();
				}
			}
			public float MaxXFsd
			{
				get
				{
					return m_xFsdValues == null || !m_xFsdValues.Any() ? 0 : m_xFsdValues.Max();
				}
			}
			public float MinYFsd
			{
				get
				{
					return m_yFsdValues == null || !m_yFsdValues.Any() ? 0 : m_yFsdValues.Min();
				}
			}
			public float MaxYFsd
			{
				get
				{
					return m_yFsdValues == null || !m_yFsdValues.Any() ? 0 : m_yFsdValues.Max();
				}
			}
			public int PointCount
			{
				get
				{
					// The point count comes from the data item, not from the stored arrays, and it
					// is the count the index1 checks use.
					return DataItem == null ? 0 : DataItem.PointCount;
				}
			}

			public SOrbitInfo(ILantariaOrbitDataItem dataItem, ISeriesDimensionFloat xDimension, ISeriesDimensionFloat yDimension)
			{
				// The dimensions are stored before the null check. The item must be set before
				// InitializeXYValues runs, because that method reads it.
				m_xDimension = xDimension;
				m_yDimension = yDimension;

				if (dataItem == null)
				{
					throw new ArgumentNullException("dataItem");
				}

				DataItem = dataItem;
				InitializeXYValues();
			}

			public void InitializeXYValues()
			{
				if (DataItem == null)
				{
					m_xValues = new float[0];
					m_xFsdValues = new float[0];
					m_yValues = new float[0];
					m_yFsdValues = new float[0];
					return;
				}

				var configuration = DataItem.Configuration;
				// The item's calculated points are split into X and Y arrays, each with display
				// values and full scale display values, using the item's configuration and the
				// current dimension settings.
				var values = DataItem.GetCalculatedPoints();

				OrbitSeriesHelper.GetXValues(configuration, m_xDimension, values, out m_xValues, out m_xFsdValues);
				OrbitSeriesHelper.GetYValues(configuration, m_yDimension, values, out m_yValues, out m_yFsdValues);
			}
		}
	}
}
