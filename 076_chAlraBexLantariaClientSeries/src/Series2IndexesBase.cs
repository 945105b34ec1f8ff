/*
 * Provides the shared base for data series addressed by an index pair, such as two-dimensional
 * charts. Derived classes supply the values, point counts, cursor-to-index mapping, quality and
 * the mapping from an index pair to a time. The base keeps two snap flags fixed at construction.
 * The one concrete lookup, GetMachineUnitStates, turns the pair into a timestamp with TryGetTime
 * and scans SortedStates under its read lock.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Series
{
	public abstract class Series2IndexesBase : DataSeries, ISeries2Indexes
	{
		#region Properties

		public abstract SeriesDimensionType BaseDimensionType2 { get; }

		/// <summary>
		/// Both flags are fixed by the constructor, default to false and cannot change afterwards.
		/// </summary>
		public bool SnapToPointOnIndex1 { get; }
		public bool SnapToPointOnIndex2 { get; }

		#endregion


		#region Constructors

		protected Series2IndexesBase( IDataEntity? dataEntity, ISeriesDataIdentifier? dataIdentifier, ISeriesDataProvider? dataProvider, StateItemCollection? machineUnitStateItemCollection, bool snapToPointOnIndex1 = false, bool snapToPointOnIndex2 = false )
			: base( dataEntity, dataIdentifier, dataProvider, machineUnitStateItemCollection )
		{
			SnapToPointOnIndex1 = snapToPointOnIndex1;
			SnapToPointOnIndex2 = snapToPointOnIndex2;
		}

		#endregion


		#region Methods public

		/// <summary>
		/// Determines if the position on the index 1 and 2 is valid for the current dimension type and specific index mode. The position must be valid for getting a value with indexes in this 2D chart.
		/// </summary>
		public abstract bool IsValidPosition( double index1, double index2 );

		/// <summary>
		/// Get which index number is associated with the specified dimension type
		/// </summary>
		public abstract IndexNumberForSeries2Indexes GetIndexNumberForDimensionType( SeriesDimensionType dimensionType );

		/// <summary>
		/// Virtual, so derived classes may replace it. For each state entity it reports the first
		/// True state whose begin is at or before the timestamp and whose end is strictly after it,
		/// paired with false. When none matches and interpolate is set, the latest True state that
		/// began at or before the timestamp is added with true, even if it has already ended. An
		/// index pair without a time gives an empty array.
		/// </summary>
		public virtual IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetMachineUnitStates( double index1, double index2, bool interpolate )
		{
			if( TryGetTime( index1, index2, out DateTime timestamp ) )
			{
				List<KeyValuePair<ILantariaStateItem, bool>>? machineStates = null;

				// The read lock covers the whole scan and is released in finally, even if an
				// exception is thrown.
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
						// A default pair from FirstOrDefault has a null Value, which signals that
						// no state covers the timestamp.
						if( state is null )
						{
							// Return last state if within this state
							if( interpolate )
							{
								// SortedList is ordered by begin time, so Last is the entity's
								// most recent state.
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

				// Stays null only when SortedStates is empty; entities with no matching state
				// still leave an empty list.
				if( machineStates is not null )
				{
					return machineStates;
				}
			}

			// Array.Empty returns a shared empty array instead of allocating one each call.
			return Array.Empty<KeyValuePair<ILantariaStateItem, bool>>();
		}

		public abstract int GetPointCountAtIndex2( int index2 );

		public abstract int GetPointCountAtIndex1( int index1 );

		public abstract bool GetValue<T>( double index1, double index2, ISeriesDimension dimension, out T value );

		public abstract bool GetFsdValue( double index1, double index2, ISeriesDimension dimension, out float value );

		public abstract T[] GetValuesAtIndex1<T>( double index1, ISeriesDimension dimension );

		public abstract T[] GetValuesAtIndex2<T>( double index2, ISeriesDimension dimension );

		public abstract float[] GetFsdValuesAtIndex1( double index1, ISeriesDimension dimension );

		public abstract float[] GetFsdValuesAtIndex2( double index2, ISeriesDimension dimension );

		public abstract bool GetDecibelValue<T>( double index1, double index2, ISeriesDimension dimension, out T value );

		public abstract bool GetDecibelFsdValue( double index1, double index2, ISeriesDimension dimension, out float value );

		public abstract T[] GetDecibelValuesAtIndex1<T>( double index1, ISeriesDimension dimension );

		public abstract T[] GetDecibelValuesAtIndex2<T>( double index2, ISeriesDimension dimension );

		public abstract float[] GetDecibelFsdValuesAtIndex1( double index1, ISeriesDimension dimension );

		public abstract float[] GetDecibelFsdValuesAtIndex2( double index2, ISeriesDimension dimension );

		public abstract void GetIndexes( CursorDataPointValues cursorDataPointValues1, CursorDataPointValues cursorDataPointValues2, out IndexMode indexMode1, out IndexMode indexMode2, out double index1, out double index2 );

		public abstract LantariaQuality GetQuality( double index1, double index2 );

		public abstract IEnumerable<string>? GetQualityErrors( double index1, double index2 );

		public abstract bool TryGetIndexOfMinMaxAmplitudeInRange( IEnumerable<ISeriesDimensionRange> dimensionRanges, out int index1OfMin, out int index1OfMax, out int index2OfMin, out int index2OfMax );

		#endregion


		#region Methods protected

		/// <summary>
		/// Maps an index pair to a timestamp; returning false makes GetMachineUnitStates report no
		/// states.
		/// </summary>
		protected abstract bool TryGetTime( double index1, double index2, out DateTime dateTime );

		#endregion
	}
}
