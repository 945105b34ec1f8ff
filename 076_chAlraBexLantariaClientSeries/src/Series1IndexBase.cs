/*
 * Provides the shared behaviour for data series addressed by a single double index, where valid
 * indexes run from 0 to PointCount - 1. Derived classes supply the values, PointCount and the
 * index-to-time mapping. The navigation helpers and the min/max searches all check their limits
 * against PointCount through ValidateIndexLimits. Machine states are found by turning an index
 * into a timestamp with TryGetTime and then scanning SortedStates under its read lock. When an
 * analysis parameter manager is supplied, its four change events are subscribed in the
 * constructor, forwarded to the virtual Handle* hooks, and unsubscribed in Dispose.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Series
{
	public abstract class Series1IndexBase : DataSeries, ISeries1Index
	{
		#region Fields

		/// <summary>
		/// Keyed by dimension type and filled only through AddSeriesDimensionExtractor, which
		/// rejects a duplicate type and mirrors each entry into SeriesDimensions.
		/// </summary>
		protected readonly Dictionary<SeriesDimensionType, ISeries1IndexSeriesDimensionExtractor> m_SeriesDimensionExtractors;

		/// <summary>
		/// Null unless the constructor that takes a manager is used; only in that case are the
		/// Handle* hooks ever reached.
		/// </summary>
		protected IAnalysisParameterManager? m_analysisParameterManager;

		#endregion


		#region Properties

		/// <summary>
		/// Upper bound for all index validation here: an upper limit equal to PointCount already
		/// fails ValidateIndexLimits.
		/// </summary>
		public abstract int PointCount { get; }

		#endregion


		#region Events

		public event EventHandler<MultipleOrderedItemsEventsArgs<int>>? PointsChanged;
		public event EventHandler? AllPointsUpdated;
		public event EventHandler? AllPointsRemoved;

		#endregion


		#region Constructors

		/// <summary>
		/// Passes no entity, identifier, provider or state collection to the base and registers no
		/// analysis parameter events.
		/// </summary>
		protected Series1IndexBase()
			: base( null, null, null, null )
		{
			m_SeriesDimensionExtractors = new Dictionary<SeriesDimensionType, ISeries1IndexSeriesDimensionExtractor>();
		}

		protected Series1IndexBase( ILantariaEntity? entity, ISeriesDataIdentifier? dataIdentifier, ISeriesDataProvider? dataProvider, StateItemCollection? machineUnitStateItemCollection )
			: base( entity, dataIdentifier, dataProvider, machineUnitStateItemCollection )
		{
			m_SeriesDimensionExtractors = new Dictionary<SeriesDimensionType, ISeries1IndexSeriesDimensionExtractor>();
		}

		/// <summary>
		/// Throws on a null manager before subscribing, so the Handle* hooks can be called from the
		/// moment this constructor returns.
		/// </summary>
		protected Series1IndexBase( IAnalysisParameterManager analysisParameterManager, ILantariaEntity? entity, ISeriesDataIdentifier? dataIdentifier, ISeriesDataProvider? dataProvider, StateItemCollection? machineUnitStateItemCollection )
			: base( entity, dataIdentifier, dataProvider, machineUnitStateItemCollection )
		{
			m_SeriesDimensionExtractors = new Dictionary<SeriesDimensionType, ISeries1IndexSeriesDimensionExtractor>();

			m_analysisParameterManager = analysisParameterManager ?? throw new ArgumentNullException( nameof( analysisParameterManager ) );

			RegisterAnalysisParameterManagerEvents();
		}

		#endregion


		#region Methods public

		/// <summary>
		/// The base version ignores beginIndex and endIndex and uses the unbounded overload;
		/// derived classes override it to take the window into account.
		/// </summary>
		public virtual IndexMode GetIndex( CursorDataPointValues cursorDataPointValues, int beginIndex, int endIndex, out double index )
		{
			return GetIndex( cursorDataPointValues, out index );
		}

		public abstract IndexMode GetIndex( CursorDataPointValues cursorDataPointValues, out double index );

		public abstract bool GetDecibelValue<T>( double index, ISeriesDimension dimension, out T decibelValue );

		public abstract T[] GetDecibelValues<T>( ISeriesDimension dimension );

		public abstract bool GetDecibelFsdValue( double index, ISeriesDimension dimension, out float decibelFsdValue );

		public abstract float[] GetDecibelFsdValues( ISeriesDimension dimension );

		/// <summary>
		/// beginIndex and endIndex are ignored here; the call goes to the abstract unbounded
		/// GetValue.
		/// </summary>
		public virtual bool GetValue<T>( double index, ISeriesDimension dimension, int beginIndex, int endIndex, out T value )
		{
			return GetValue( index, dimension, out value );
		}

		public abstract bool GetValue<T>( double index, ISeriesDimension dimension, out T value );

		public abstract T[] GetValues<T>( ISeriesDimension dimension );

		/// <summary>
		/// As with GetValue, the window is ignored unless a derived class overrides this.
		/// </summary>
		public virtual bool GetFsdValue( double index, ISeriesDimension dimension, int beginIndex, int endIndex, out float fsdValue )
		{
			return GetFsdValue( index, dimension, out fsdValue );
		}

		public abstract bool GetFsdValue( double index, ISeriesDimension dimension, out float fsdValue );

		public abstract float[] GetFsdValues( ISeriesDimension dimension );

		public abstract LantariaQuality GetQuality( double index );

		public abstract IEnumerable<string> GetQualityErrors( double index );

		/// <summary>
		/// True only for a non-NaN index inside valid limits, both ends inclusive. With PointCount
		/// 10 and limits 2..5, index 5.0 is in range; with limits 2..10 every index fails because
		/// the upper limit must be below PointCount.
		/// </summary>
		public virtual bool IsIndexInRange( double index, double lowerIndexLimit, double upperIndexLimit )
		{
			return !double.IsNaN( index )
				   && ValidateIndexLimits( lowerIndexLimit, upperIndexLimit )
				   && index >= lowerIndexLimit && index <= upperIndexLimit;
		}

		/// <summary>
		/// Requires exact equality with the lower limit, so with limits 2..5 the index 2.5 is not
		/// at the beginning; the dimension type is not used by this base version.
		/// </summary>
		public virtual bool IsIndexAtBeginning( SeriesDimensionType seriesDimensionType, double index, double lowerIndexLimit, double upperIndexLimit )
		{
			return ValidateIndexLimits( lowerIndexLimit, upperIndexLimit )
				   && index.Equals( lowerIndexLimit );
		}

		/// <summary>
		/// Uses &gt;= rather than equality, so an index past the upper limit also counts as being
		/// at the end.
		/// </summary>
		public virtual bool IsIndexAtEnd( SeriesDimensionType seriesDimensionType, double index, double lowerIndexLimit, double upperIndexLimit )
		{
			return ValidateIndexLimits( lowerIndexLimit, upperIndexLimit )
				   && index >= upperIndexLimit;
		}

		/// <summary>
		/// Uses PointCount - 1 as the upper limit without validation. With PointCount 10, index 8.3
		/// gives 9, and index 9 returns false with NaN.
		/// </summary>
		public virtual bool TryGetNextIndex( SeriesDimensionType seriesDimensionType, double currentIndex, out double nextIndex )
		{
			return TryGetNextIndex( currentIndex, PointCount - 1, out nextIndex );
		}

		/// <summary>
		/// Invalid limits yield -1, while a valid window with no next point yields NaN from the
		/// private helper, so callers see two different failure values.
		/// </summary>
		public virtual bool TryGetNextIndex( SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double nextIndex )
		{
			if( !ValidateIndexLimits( lowerIndexLimit, upperIndexLimit ) )
			{
				nextIndex = -1;
				return false;
			}

			return TryGetNextIndex( currentIndex, upperIndexLimit, out nextIndex );
		}

		/// <summary>
		/// Uses 0 as the lower limit without validating it against PointCount.
		/// </summary>
		public virtual bool TryGetPreviousIndex( SeriesDimensionType seriesDimensionType, double currentIndex, out double previousIndex )
		{
			return TryGetPreviousIndex( currentIndex, 0, out previousIndex );
		}

		/// <summary>
		/// Like the next-index variant, invalid limits give -1 and running below the lower limit
		/// gives NaN.
		/// </summary>
		public virtual bool TryGetPreviousIndex( SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double previousIndex )
		{
			if( !ValidateIndexLimits( lowerIndexLimit, upperIndexLimit ) )
			{
				previousIndex = -1;
				return false;
			}

			return TryGetPreviousIndex( currentIndex, lowerIndexLimit, out previousIndex );
		}

		/// <summary>
		/// The beginning of a valid window is simply its lower limit, even when that limit is
		/// fractional.
		/// </summary>
		public virtual bool TryGetBeginningIndex( SeriesDimensionType seriesDimensionType, double lowerIndexLimit, double upperIndexLimit, out double beginningIndex )
		{
			if( !ValidateIndexLimits( lowerIndexLimit, upperIndexLimit ) )
			{
				beginningIndex = -1;
				return false;
			}

			beginningIndex = lowerIndexLimit;
			return true;
		}

		/// <summary>
		/// Returns the upper limit unchanged when the window is valid; -1 otherwise.
		/// </summary>
		public virtual bool TryGetEndIndex( SeriesDimensionType seriesDimensionType, double lowerIndexLimit, double upperIndexLimit, out double endIndex )
		{
			if( !ValidateIndexLimits( lowerIndexLimit, upperIndexLimit ) )
			{
				endIndex = -1;
				return false;
			}

			endIndex = upperIndexLimit;
			return true;
		}

		/// <summary>
		/// Maps the index to a timestamp, then reports for each state entity the first True state
		/// that covers it, with its begin at or before the timestamp and its end strictly after it,
		/// paired with false. When none covers it and interpolate is set, the entity's latest True
		/// state that began at or before the timestamp is added with true, even if it has already
		/// ended. An unmappable index returns an empty array; if SortedStates has entries but none
		/// matches, an empty list is returned.
		/// </summary>
		public IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetMachineUnitStates( double index, bool interpolate )
		{
			if( TryGetTime( index, out DateTime timestamp ) )
			{
				List<KeyValuePair<ILantariaStateItem, bool>>? machineStates = null;

				// The read lock is held for the whole scan and released in finally, so an
				// exception inside the loop cannot leave it held.
				SortedStatesLock.EnterReadLock();
				try
				{
					foreach( KeyValuePair<ILantariaStateEntityIdentifier, SortedList<DateTime, ILantariaStateItem>> pair in SortedStates )
					{
						if( machineStates is null )
						{
							machineStates = new List<KeyValuePair<ILantariaStateItem, bool>>();
						}

						// ReSharper disable once PossibleInvalidOperationException
						ILantariaStateItem? state = pair.Value.FirstOrDefault( s
							=> Equals( s.Value.StateValue, StatesDefinitionProvider.MachineState.True )
							   && s.Key <= timestamp
							   && s.Value.TimeStampEnd > timestamp ).Value;
						// FirstOrDefault on key/value pairs yields a default pair whose Value is
						// null when nothing matches. The end bound is exclusive: a state ending at
						// 10:05 does not cover a timestamp of exactly 10:05.
						if( state is null )
						{
							// Return last state if within this state
							if( interpolate )
							{
								// SortedList is ordered by its DateTime key, so Last is the
								// entity's most recent state.
								ILantariaStateItem lastState = pair.Value.Last().Value;
								if( lastState.TimeStampBegin <= timestamp
									&& Equals( lastState.StateValue, StatesDefinitionProvider.MachineState.True ) )
								{
									state = lastState;
									machineStates.Add( new KeyValuePair<ILantariaStateItem, bool>( state, true ) );
								}
							}
						}
						else
						{
							machineStates.Add( new KeyValuePair<ILantariaStateItem, bool>( state, false ) );
						}
					}
				}
				finally
				{
					SortedStatesLock.ExitReadLock();
				}

				if( machineStates is not null )
				{
					return machineStates;
				}
			}

			return new KeyValuePair<ILantariaStateItem, bool>[] { };
		}

		/// <summary>
		/// Both indexes must map to times; the lookup itself is done by the base class on the
		/// timestamp range.
		/// </summary>
		public IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetMachineUnitStates( double index1, double index2, bool interpolate )
		{
			if( TryGetTime( index1, out DateTime beginTimestamp )
				&& TryGetTime( index2, out DateTime endTimestamp ) )
			{
				return base.GetMachineUnitStates( beginTimestamp, endTimestamp, interpolate );
			}

			return new KeyValuePair<ILantariaStateItem, bool>[] { };
		}

		/// <summary>
		/// Scans every point inside BeginReadOperation/EndReadOperation. A point counts only if it
		/// lies in all given ranges and has an amplitude; an empty range list lets every point
		/// qualify. Strict comparisons keep the first occurrence on ties: amplitudes [3, 1, 4, 1]
		/// give min index 1 and max index 2.
		/// </summary>
		public bool TryGetIndexOfMinMaxAmplitudeInRange( IEnumerable<ISeriesDimensionRange> dimensionRanges, out int indexOfMin, out int indexOfMax )
		{
			BeginReadOperation();
			try
			{
				indexOfMin = -1;
				indexOfMax = -1;

				float min = float.NaN;
				float max = float.NaN;
				for( int index = 0; index < PointCount; index++ )
				{
					// ReSharper disable once LoopCanBeConvertedToQuery
					// ReSharper disable once ReplaceWithSingleCallToAll
					if( dimensionRanges.All( r => IsValueAtIndexInSeriesDimensionRange( index, r ) ) )
					{
						if( TryGetAmplitude( index, out float amplitudeValue ) )
						{
							if( float.IsNaN( min ) ||
								amplitudeValue < min )
							{
								min = amplitudeValue;
								indexOfMin = index;
							}

							if( float.IsNaN( max ) ||
								amplitudeValue > max )
							{
								max = amplitudeValue;
								indexOfMax = index;
							}
						}
					}
				}

				// The first qualifying point sets both indexes at once, so false means that no
				// point qualified.
				return indexOfMin != -1 && indexOfMax != -1;
			}
			finally
			{
				EndReadOperation();
			}
		}

		/// <summary>
		/// Searches the inclusive index window for values within [begin, end]. The window is
		/// checked against PointCount, while the loop also stops at the array length. NaN values
		/// fail both comparisons and are skipped. Values [5, 2, 8, 2] with begin 0, end 6 over 0..3
		/// give min index 1 and max index 0.
		/// </summary>
		public bool TryGetIndexOfMinMaxInRange( float begin, float end, int beginIndex, int endIndex, SeriesDimensionType seriesDimensionType, out int indexOfMin, out int indexOfMax )
		{
			indexOfMin = -1;
			indexOfMax = -1;

			if( !ValidateIndexLimits( beginIndex, endIndex ) )
			{
				return false;
			}

			ISeriesDimension dimension = this[seriesDimensionType];
			float[] values = GetValues<float>( dimension );
			float minValue = float.NaN;
			float maxValue = float.NaN;

			for( int index = beginIndex; index < values.Length && index <= endIndex; index++ )
			{
				float value = values[index];
				if( value >= begin && value <= end )
				{
					if( float.IsNaN( minValue ) || value < minValue )
					{
						minValue = value;
						indexOfMin = index;
					}

					if( float.IsNaN( maxValue ) || value > maxValue )
					{
						maxValue = value;
						indexOfMax = index;
					}
				}
			}

			return indexOfMin != -1 && indexOfMax != -1;
		}

		/// <summary>
		/// Covers the whole value array; an empty array gives endIndex -1, which fails validation
		/// and returns false.
		/// </summary>
		public bool TryGetIndexOfMinMaxInRange( float begin, float end, SeriesDimensionType seriesDimensionType, out int indexOfMin, out int indexOfMax )
		{
			ISeriesDimension dimension = this[seriesDimensionType];
			float[] values = GetValues<float>( dimension );

			return TryGetIndexOfMinMaxInRange( begin, end, 0, values.Length - 1, seriesDimensionType, out indexOfMin, out indexOfMax );
		}

		/// <summary>
		/// begin and end are converted with ConvertToUniversalTime before being compared with the
		/// raw values, and the bounds are inclusive. The seeds MaxValue and MinValue make the first
		/// value in range set both indexes, and ties keep the first occurrence.
		/// </summary>
		public bool TryGetIndexOfMinMaxInRange( DateTime begin, DateTime end, SeriesDimensionType seriesDimensionType, out int indexOfMin, out int indexOfMax )
		{
			ISeriesDimension dimension = this[seriesDimensionType];
			DateTime[] values = GetValues<DateTime>( dimension );

			indexOfMin = -1;
			indexOfMax = -1;

			DateTime minValue = DateTime.MaxValue;
			DateTime maxValue = DateTime.MinValue;
			DateTime beginTimestamp = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime( begin );
			DateTime endTimestamp = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime( end );

			for( int index = 0; index < values.Length; index++ )
			{
				DateTime value = values[index];
				if( value >= beginTimestamp
					&& value <= endTimestamp )
				{
					if( value < minValue )
					{
						minValue = value;
						indexOfMin = index;
					}

					if( value > maxValue )
					{
						maxValue = value;
						indexOfMax = index;
					}
				}
			}

			return indexOfMin != -1 && indexOfMax != -1;
		}

		public abstract bool TryGetAmplitude( int index, out float amplitudeValue );

		/// <summary>
		/// Dispatches on the range's generic type; a range that is neither float nor DateTime never
		/// matches.
		/// </summary>
		public bool IsValueAtIndexInSeriesDimensionRange( int index, ISeriesDimensionRange seriesDimensionRange )
		{
			if( seriesDimensionRange is SeriesDimensionRange<float> floatSeriesDimension )
			{
				return IsValueAtIndexInSeriesDimensionRange( index, floatSeriesDimension );
			}

			return seriesDimensionRange is SeriesDimensionRange<DateTime> dateTimeSeriesDimension
				   && IsValueAtIndexInSeriesDimensionRange( index, dateTimeSeriesDimension );
		}

		/// <summary>
		/// The base is disposed first; unsubscribing stops further manager events from reaching the
		/// Handle* hooks.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			if( !( m_analysisParameterManager is null ) )
			{
				UnregisterAnalysisParameterManagerEvents();
			}
		}

		#endregion


		#region Methods protected

		/// <summary>
		/// Lower must be at least 0, upper below PointCount and not below lower. With PointCount 0
		/// no pair passes, so every bounded operation fails on an empty series.
		/// </summary>
		protected bool ValidateIndexLimits( double lowerIndexLimit, double upperIndexLimit )
		{
			return lowerIndexLimit >= 0
				   && upperIndexLimit < PointCount
				   && upperIndexLimit >= lowerIndexLimit;
		}

		/// <summary>
		/// The duplicate check runs before either dictionary is changed, so a rejected extractor
		/// leaves the extractor map and SeriesDimensions unchanged.
		/// </summary>
		protected void AddSeriesDimensionExtractor( ISeries1IndexSeriesDimensionExtractor extractor )
		{
			if( extractor is null )
			{
				throw new ArgumentNullException( nameof( extractor ) );
			}

			if( m_SeriesDimensionExtractors.ContainsKey( extractor.SeriesDimension.DimensionType ) )
			{
				throw new ArgumentException( "SeriesDimensionExtractor with SeriesDimensionType " + extractor.SeriesDimension.DimensionType.Name + " already available.", nameof( extractor ) );
			}

			m_SeriesDimensionExtractors.Add( extractor.SeriesDimension.DimensionType, extractor );
			SeriesDimensions.Add( extractor.SeriesDimension.DimensionType, extractor.SeriesDimension );
		}

		/// <summary>
		/// Each pair carries an operation type and a point index; nothing is raised when there are
		/// no subscribers.
		/// </summary>
		protected void NotifyPointsChanged( IEnumerable<KeyValuePair<OperationType, int>> itemIndexes )
		{
			PointsChanged?.Invoke( this, new MultipleOrderedItemsEventsArgs<int>( itemIndexes ) );
		}

		protected void NotifyAllPointsUpdated()
		{
			AllPointsUpdated?.Invoke( this, EventArgs.Empty );
		}

		protected void NotifyAllPointsRemoved()
		{
			AllPointsRemoved?.Invoke( this, EventArgs.Empty );
		}

		/// <summary>
		/// Empty by default; this and the three hooks below run only when a manager was given to
		/// the constructor.
		/// </summary>
		protected virtual void HandleBaselineItemChanged( [MaybeNull] IAnalysisParameterItem baselineItem )
		{
		}

		protected virtual void HandleSlowRollItemChanged( [MaybeNull] IAnalysisParameterItem slowRollItem )
		{
		}

		protected virtual void HandleDcGapReferenceItemChanged( [MaybeNull] IAnalysisParameterItem dcGapReferenceItem )
		{
		}

		protected virtual void HandleAnalysisParameterSupportChanged()
		{
		}

		/// <summary>
		/// Shared by both GetMachineUnitStates overloads; returning false makes them return no
		/// states.
		/// </summary>
		protected abstract bool TryGetTime( double index, out DateTime dateTime );

		#endregion


		#region Methods private

		/// <summary>
		/// The null guard lets the method be called when no manager was supplied.
		/// </summary>
		private void RegisterAnalysisParameterManagerEvents()
		{
			if( m_analysisParameterManager is null )
			{
				return;
			}

			m_analysisParameterManager.BaselineItemChanged += OnAnalysisParameterManagerBaselineItemChanged;
			m_analysisParameterManager.SlowRollItemChanged += OnAnalysisParameterManagerSlowRollItemChanged;
			m_analysisParameterManager.DcGapReferenceItemChanged += OnAnalysisParameterManagerDcGapReferenceItemChanged;
			m_analysisParameterManager.AnalysisParameterSupportChanged += OnAnalysisParameterManagerAnalysisParameterSupportChanged;
		}

		private void UnregisterAnalysisParameterManagerEvents()
		{
			if( m_analysisParameterManager is null )
			{
				return;
			}

			m_analysisParameterManager.BaselineItemChanged -= OnAnalysisParameterManagerBaselineItemChanged;
			m_analysisParameterManager.SlowRollItemChanged -= OnAnalysisParameterManagerSlowRollItemChanged;
			m_analysisParameterManager.DcGapReferenceItemChanged -= OnAnalysisParameterManagerDcGapReferenceItemChanged;
			m_analysisParameterManager.AnalysisParameterSupportChanged -= OnAnalysisParameterManagerAnalysisParameterSupportChanged;
		}

		private bool IsValueAtIndexInSeriesDimensionRange( int index, SeriesDimensionRange<float> seriesDimensionRange )
		{
			// The cast requires the dimension registered for this type to implement
			// ISeriesDimensionFloat; a value that cannot be read counts as out of range, and the
			// bounds are inclusive.
			var seriesDimension = (ISeriesDimensionFloat)this[seriesDimensionRange.SeriesDimensionType];
			if( !GetValue( index, seriesDimension, out float value ) )
			{
				return false;
			}

			return value >= seriesDimensionRange.MinValue && value <= seriesDimensionRange.MaxValue;
		}

		/// <summary>
		/// Same test for DateTime dimensions, with inclusive MinValue and MaxValue bounds.
		/// </summary>
		private bool IsValueAtIndexInSeriesDimensionRange( int index, SeriesDimensionRange<DateTime> seriesDimensionRange )
		{
			var seriesDimension = (ISeriesDimensionDateTime)this[seriesDimensionRange.SeriesDimensionType];
			if( !GetValue( index, seriesDimension, out DateTime value ) )
			{
				return false;
			}

			return value >= seriesDimensionRange.MinValue && value <= seriesDimensionRange.MaxValue;
		}

		/// <summary>
		/// Truncates before adding one, so a fractional index moves to the next whole point: 3.7
		/// with upper limit 9 gives 4, while 9.0 fails because it is not below the limit.
		/// </summary>
		private static bool TryGetNextIndex( double currentIndex, double upperIndexLimit, out double nextIndex )
		{
			bool isSuccessful = currentIndex < upperIndexLimit;
			nextIndex = isSuccessful
				? (int)currentIndex + 1
				: double.NaN;

			return isSuccessful;
		}

		/// <summary>
		/// A fractional index drops back to the point just before it (3.7 gives 3), while a whole
		/// index steps back one (4.0 gives 3 when HasDecimals is false for it). A result below the
		/// lower limit, such as -1 from 0.0 with limit 0, yields NaN and false.
		/// </summary>
		private static bool TryGetPreviousIndex( double currentIndex, double lowerIndexLimit, out double previousIndex )
		{
			previousIndex = currentIndex.HasDecimals()
				? (int)currentIndex
				: (int)currentIndex - 1;
			if( previousIndex >= lowerIndexLimit )
			{
				return true;
			}

			previousIndex = double.NaN;
			return false;
		}

		/// <summary>
		/// Passes only the new baseline item to the overridable hook; the sender is not used.
		/// </summary>
		private void OnAnalysisParameterManagerBaselineItemChanged( IAnalysisParameterManager analysisParameterManager, BaselineChangedEventArgs args )
		{
			HandleBaselineItemChanged( args.BaselineItem );
		}

		private void OnAnalysisParameterManagerSlowRollItemChanged( IAnalysisParameterManager sender, SlowRollChangedEventArgs args )
		{
			HandleSlowRollItemChanged( args.SlowRollItem );
		}

		private void OnAnalysisParameterManagerDcGapReferenceItemChanged( IAnalysisParameterManager sender, DcGapReferenceChangedEventArgs args )
		{
			HandleDcGapReferenceItemChanged( args.DcGapReferenceItem );
		}

		/// <summary>
		/// The event carries no data, so the hook takes no arguments.
		/// </summary>
		private void OnAnalysisParameterManagerAnalysisParameterSupportChanged( IAnalysisParameterManager sender, EventArgs args )
		{
			HandleAnalysisParameterSupportChanged();
		}

		#endregion
	}
}
