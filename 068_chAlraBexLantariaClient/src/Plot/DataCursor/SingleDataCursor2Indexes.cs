/*
 * Keeps a data cursor on a series that is addressed by two indexes. The first index is held by the
 * base cursor as _index and _indexMode, and the second index is held here as _index2 and
 * IndexMode2; each one sits on a point, between two points, or out of range. Every move checks the
 * pair with the series' IsValidPosition, then UpdateIndexValue re-reads the cursor's values for
 * the owner's two dimensions into _cursorDataPointValues and _cursorDataPointValues2, and
 * NotifyPositionChanged informs the base cursor. Those stored values let the cursor find its
 * position again after the series is modified or when another series is picked. The _boundToEnd
 * flag pins the cursor to the last second-index point of its current row, so it moves to the new
 * last point when the series is modified. Series and owner handlers are hooked in the constructor
 * and unhooked in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
  public abstract class SingleDataCursor2Indexes : SingleDataCursor
  {
    /// <summary>
    /// Set when the cursor is pinned to the last second-index point. MoveToEndWithoutNotification
    /// and CheckIsBound only ever set it, and NotifyPositionChanged is the one place that can clear
    /// it, by copying IsAtEnd.
    /// </summary>
    bool _boundToEnd;
    /// <summary>
    /// Position along the second index. A value with decimals lies between two points, and the
    /// value is NaN after MoveToClosestPosition finds no valid position.
    /// </summary>
    double _index2;
    /// <summary>
    /// Cursor value for the owner's second dimension, the partner of the base's
    /// _cursorDataPointValues. Both are null when the position cannot be read, and then
    /// OnSeriesModified and GetIndexesForSeries cannot locate the cursor by value.
    /// </summary>
    CursorDataPointValues _cursorDataPointValues2;

    /// <summary>
    /// Not null after construction: the constructor and SetSeries reject null, and they are the
    /// only setters.
    /// </summary>
    protected ISeries2Indexes Series2Indexes { get; private set; }

    /// <summary>
    /// Gets a value indicating whether this instance is at the end of its range
    /// </summary>
    /// <value><c>true</c> if this instance is at end; otherwise, <c>false</c>.</value>
    public bool IsAtEnd
    {
      get
      {
        bool isAtEnd = false;
        if( Series2Indexes == null )
        {
          return false;
        }

        // The row length is read at the truncated first index, so with _index 2.5 the point count
        // of row 2 decides.
        int count = Series2Indexes.GetPointCountAtIndex1( (int)_index );
        if( count <= 0 )
        {
          return false;
        }

        // Only a cursor that sits exactly on a point can be at the end; with a count of 5, an
        // _index2 of 4 gives true while 3.5 gives false.
        if( IndexMode2 == IndexMode.OnDataPoint && _index2 >= count - 1 )
        {
          isAtEnd = true;
        }

        return isAtEnd;
      }
    }

    /// <summary>
    /// Hides the base Owner behind the two-dimension owner type; the constructor passes only this
    /// owner type to the base, which the cast relies on.
    /// </summary>
    public new IDataCursorOwner2BaseDimensions Owner
    {
      get { return (IDataCursorOwner2BaseDimensions)base.Owner; }
    }

    public override IDataSeries Series
    {
      get { return Series2Indexes; }
    }

    /// <summary>
    /// Throws InvalidOperationException while the second index is out of range; TryGetSeriesIndex
    /// tests IndexMode2 before reading it for that reason.
    /// </summary>
    public double Index2
    {
      get
      {
        if( IndexMode2 == IndexMode.OutOfRange )
        {
          throw new InvalidOperationException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_ERR_GETTIME" ) );
        }
        return _index2;
      }
    }

    public IndexMode IndexMode2 { get; private set; }

    /// <summary>
    /// Decides from the first index's mode alone: stepping back is possible when the first index is
    /// on or between points and above 0, and an unknown mode throws.
    /// </summary>
    public override bool CanMoveToPreviousIndex
    {
      get
      {
        switch( _indexMode )
        {
          case IndexMode.OutOfRange:
            return false;
          case IndexMode.OnDataPoint:
          case IndexMode.BetweenTwoPoints:
            return _index > 0;
          default:
            break;
        }
        throw new NotSupportedException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_NOT_SUPPORTED_CANMOVEPREVINDEX" ) );
      }
    }

    public override bool CanMoveToNextIndex
    {
      get
      {
        // The second index must be in range before the first index can step forward; an unknown
        // mode throws.
        switch( IndexMode2 )
        {
          case IndexMode.OutOfRange:
            return false;
          case IndexMode.OnDataPoint:
          case IndexMode.BetweenTwoPoints:
            break;
          default:
            throw new NotSupportedException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_NOT_SUPPORTED_CANMOVENEXTINDEX" ) );
        }

        // The first index is bounded by the number of points along it at the truncated second
        // index: with _index2 at 2 and 6 points there, _index can advance up to 5.
        switch( _indexMode )
        {
          case IndexMode.OutOfRange:
            return false;
          case IndexMode.OnDataPoint:
            return _index < Series2Indexes.GetPointCountAtIndex2( (int)_index2 ) - 1;
          // When the first index lies between points, the count at the next second index must also
          // allow the step; with _index2 2 and _index 3.5, the counts at second indexes 2 and 3
          // must both be at least 5.
          case IndexMode.BetweenTwoPoints:
            return _index < Series2Indexes.GetPointCountAtIndex2( (int)_index2 ) - 1 &&
                _index < Series2Indexes.GetPointCountAtIndex2( (int)_index2 + 1 ) - 1;
          default:
            break;
        }

        throw new NotSupportedException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_NOT_SUPPORTED_CANMOVENEXTINDEX" ) );
      }
    }

    /// <summary>
    /// Mirrors CanMoveToPreviousIndex for the second index and reads IndexMode2 only.
    /// </summary>
    public bool CanMoveToPreviousIndex2
    {
      get
      {
        switch( IndexMode2 )
        {
          case IndexMode.OutOfRange:
            return false;
          case IndexMode.OnDataPoint:
          case IndexMode.BetweenTwoPoints:
            return _index2 > 0;
          default:
            break;
        }
        throw new NotSupportedException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_NOT_SUPPORTED_CANMOVEPREVINDEX2" ) );
      }
    }

    public bool CanMoveToNextIndex2
    {
      get
      {
        // The first index must be in range before the second index can advance; an unknown mode
        // throws.
        switch( _indexMode )
        {
          case IndexMode.OutOfRange:
            return false;
          case IndexMode.OnDataPoint:
          case IndexMode.BetweenTwoPoints:
            break;
          default:
            throw new NotSupportedException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_NOT_SUPPORTED_CANMOVENEXTINDEX2" ) );
        }

        switch( IndexMode2 )
        {
          case IndexMode.OutOfRange:
            return false;
          // Bounded by the length of the row at the truncated first index: 4 points at _index 1
          // let _index2 reach 3.
          case IndexMode.OnDataPoint:
            return _index2 < Series2Indexes.GetPointCountAtIndex1( (int)_index ) - 1;
          // When the second index lies between points, the next row must also be long enough, so
          // with _index 1 and _index2 2.5, rows 1 and 2 both need at least 4 points.
          case IndexMode.BetweenTwoPoints:
            return _index2 < Series2Indexes.GetPointCountAtIndex1( (int)_index ) - 1 &&
                _index2 < Series2Indexes.GetPointCountAtIndex1( (int)_index + 1 ) - 1;
          default:
            break;
        }

        throw new NotSupportedException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_NOT_SUPPORTED_CANMOVENEXTINDEX2" ) );
      }
    }

    /// <summary>
    /// These two flags are handed as the snapToPoint argument to the index search in
    /// TryGetSeriesIndex1 and TryGetSeriesIndex2.
    /// </summary>
    public bool SnapToPointOnIndex1 { get; }
    public bool SnapToPointOnIndex2 { get; }

    protected SingleDataCursor2Indexes( IDataCursorOwner2BaseDimensions owner, ISeries2Indexes series, bool snapToPointOnIndex1, bool snapToPointOnIndex2 )
      : base( owner )
    {
      if( series == null )
      {
        throw new ArgumentNullException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_ERR_SERIESISNULL" ) );
      }

      Series2Indexes = series;
      SnapToPointOnIndex1 = snapToPointOnIndex1;
      SnapToPointOnIndex2 = snapToPointOnIndex2;

      // The second index starts on point 0, then MoveToEndOfTime moves it to the last point of the
      // row at the first index. That call also sets _boundToEnd, so a new cursor starts bound to
      // the end.
      IndexMode2 = IndexMode.OnDataPoint;
      _index2 = 0;

      MoveToEndOfTime();

      // Handlers are hooked only after the first move, and Dispose removes both.
      RegisterSeriesEvents();
      RegisterOwnerEvents();
    }

    /// <summary>
    /// Get the series index(es) associated to a cursor value for the reference dimension.
    /// </summary>
    /// <param name="cursorDataPointValues">The cursor value for the reference dimension.</param>
    /// <param name="index">The indexnumber of the found dimension.</param>
    public override IndexMode TryGetSeriesIndex( CursorDataPointValues cursorDataPointValues, out double index )
    {
      // Asks the series which of its two indexes the reference dimension runs along. That index is
      // then searched while the other one stays fixed at the cursor's current value.
      IndexNumberForSeries2Indexes indexNumberForDimensionType = Series2Indexes.GetIndexNumberForDimensionType( cursorDataPointValues.ReferenceDimension.DimensionType );
      switch( indexNumberForDimensionType )
      {
        case IndexNumberForSeries2Indexes.Index1:
          // Reading Index2 would throw while it is out of range, so the search reports OutOfRange
          // with an index of 0 instead.
          if( IndexMode2 == IndexMode.OutOfRange )
          {
            index = 0;
            return IndexMode.OutOfRange;
          }

          return TryGetSeriesIndex1( cursorDataPointValues.CursorValueForReferenceDimension, cursorDataPointValues.ReferenceDimension, Index2, out index, SnapToPointOnIndex1 );
        case IndexNumberForSeries2Indexes.Index2:
          // Without a valid first index there is no row to search along the second index, so
          // OutOfRange is returned with an index of 0.
          if( IndexMode == IndexMode.OutOfRange )
          {
            index = 0;
            return IndexMode.OutOfRange;
          }

          return TryGetSeriesIndex2( cursorDataPointValues.CursorValueForReferenceDimension, cursorDataPointValues.ReferenceDimension, Index, out index, SnapToPointOnIndex2 );
        default:
          throw new ArgumentException( string.Format( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_ERR_SERIES_DIMENSIONTYPE_DOESNT_CONATAIN_INDEX" ), indexNumberForDimensionType ), nameof( cursorDataPointValues ) + "." + nameof( cursorDataPointValues.ReferenceDimension ) );
      }
    }

    public override bool IsCursorInUpdateArea( DateTime cursorValue, double nbItemsInNoUpdateRange )
    {
      double indexMin;
      double indexMax;
      // Works on whichever base dimension is Time. The window is centred on the cursor's index
      // along that dimension and is capped by the point count along it at index 0 of the other
      // dimension.
      if( Equals( Series2Indexes.BaseDimensionType, SeriesDimensionType.Time ) )
      {
        indexMin = Index;
        indexMax = Series2Indexes.GetPointCountAtIndex2( 0 ) - 1;
      }
      else if( Equals( Series2Indexes.BaseDimensionType2, SeriesDimensionType.Time ) )
      {
        indexMin = Index2;
        indexMax = Series2Indexes.GetPointCountAtIndex1( 0 ) - 1;
      }
      else
      {
        throw new NotSupportedException( SeriesDimensionType.Time + " is not supported on the 1st or the 2nd basedimension of this model." );
      }

      // The window spans nbItemsInNoUpdateRange points on either side, clamped to [0, indexMax];
      // with Index 10, 3 items and indexMax 11, it covers 7 to 11.
      double index1InNoUpdateRange = Math.Max( indexMin - nbItemsInNoUpdateRange, 0 );
      double index2InNoUpdateRange = Math.Min( indexMin + nbItemsInNoUpdateRange, indexMax );

      double index1ForBaseDimensionType;
      double index1ForBaseDimensionType2;
      double index2ForBaseDimensionType;
      double index2ForBaseDimensionType2;
      // The window ends become positions along the Time index, while the other index is read at 0.
      if( Equals( Series2Indexes.BaseDimensionType, SeriesDimensionType.Time ) )
      {
        index1ForBaseDimensionType = index1InNoUpdateRange;
        index2ForBaseDimensionType = index2InNoUpdateRange;
        index1ForBaseDimensionType2 = 0;
        index2ForBaseDimensionType2 = 0;
      }
      else if( Equals( Series2Indexes.BaseDimensionType2, SeriesDimensionType.Time ) )
      {
        index1ForBaseDimensionType = 0;
        index2ForBaseDimensionType = 0;
        index1ForBaseDimensionType2 = index1InNoUpdateRange;
        index2ForBaseDimensionType2 = index2InNoUpdateRange;
      }
      else
      {
        throw new NotSupportedException( SeriesDimensionType.Time + " is not supported on the 1st or the 2nd basedimension of this model." );
      }

      var timeDimension = Series[SeriesDimensionType.Time];
      // Reads the times at both window ends; a cursorValue between them means no update is needed.
      bool cursorValue1Found = Series2Indexes.GetValue( index1ForBaseDimensionType, index1ForBaseDimensionType2, timeDimension, out DateTime cursorValue1 );
      bool cursorValue2Found = Series2Indexes.GetValue( index2ForBaseDimensionType, index2ForBaseDimensionType2, timeDimension, out DateTime cursorValue2 );

      //If we do not have valid time so we do not do any further checks and suppose that we need to update
      if( !cursorValue1Found || !cursorValue2Found )
      {
        return true;
      }

      // The bounds are inclusive: a cursorValue equal to either end time counts as inside and
      // gives false.
      return cursorValue < cursorValue1 ||
          cursorValue > cursorValue2;
    }

    public override void MoveToIndex( double index, ISeriesDimension dimension, bool updateDataCursorReferenceDimension, bool propagateSync, bool useCursorSmartLoader )
    {
      // Maps the dimension to one of the two indexes and keeps the cursor's current value on the
      // other. A pair the series rejects is ignored without error, unlike the MoveToIndexes
      // overloads without dimensions, which throw.
      IndexNumberForSeries2Indexes index2IndexNumberFromDimensionType = Series2Indexes.GetIndexNumberForDimensionType( dimension.DimensionType );
      double index1Value;
      double index2Value;
      switch( index2IndexNumberFromDimensionType )
      {
        case IndexNumberForSeries2Indexes.Index1:
          index1Value = index;
          index2Value = Index2;
          break;
        case IndexNumberForSeries2Indexes.Index2:
          index1Value = Index;
          index2Value = index;
          break;
        default:
          throw new ArgumentException( string.Format( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_ERR_SERIES_DIMENSIONTYPE_DOESNT_CONATAIN_INDEX" ), index2IndexNumberFromDimensionType ), nameof( dimension ) );
      }

      if( CanMoveToIndexes( index1Value, index2Value ) )
      {
        MoveToIndexes( index1Value, index2Value, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader );
      }
    }

    public void SetSeries( ISeries2Indexes series, double index, double index2, bool propagateSync, bool useCursorSmartLoader )
    {
      if( series == null )
      {
        throw new ArgumentNullException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_ERR_SERIESISNULL" ) );
      }

      // On the same series, only a real change of either index causes a move.
      if( series.Equals( Series2Indexes ) )
      {
        // The move on the same series refreshes the reference dimension and passes propagateSync
        // and useCursorSmartLoader on.
        if( index != _index || index2 != _index2 )
        {
          MoveToIndexes( index, index2, true, propagateSync, useCursorSmartLoader );
        }

        return;
      }

      // The old series is kept for NotifySeriesChanged. The handlers move to the new series so
      // that only its modifications reach OnSeriesModified.
      var oldSeriesSelected = Series2Indexes;
      UnregisterSeriesEvents();
      Series2Indexes = series;
      RegisterSeriesEvents();

      bool moveToEndOfTime = false;
      // A cursor bound to the end ignores the given indexes and goes to the last point of the row
      // at its current first index on the new series.
      if( _boundToEnd )
      {
        moveToEndOfTime = MoveToEndWithoutNotification( true, propagateSync );
      }
      else
      {
        // Otherwise the indexes are stored as given, with each mode derived from whether its value
        // has decimals, before any validation.
        _index = index;
        _index2 = index2;

        _indexMode = index.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
        IndexMode2 = index2.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;

        // For a pair the series rejects, each axis is tested against the row lengths on the new
        // series, and only the failing axes become OutOfRange.
        if( !CanMoveToIndexes( index, index2 ) )
        {
          // The first index is checked against the point count along it at the truncated second
          // index, and also at the next one when the second index has decimals. With index 3,
          // index2 1.5 and counts 5 and 3 at second indexes 1 and 2, the test 3 >= 3 marks it
          // OutOfRange.
          if( index2.HasDecimals() )
          {
            if( index < 0 ||
                index >= series.GetPointCountAtIndex2( (int)index2 ) ||
                index >= series.GetPointCountAtIndex2( (int)index2 + 1 ) )
            {
              _indexMode = IndexMode.OutOfRange;
            }
          }
          else
          {
            if( index < 0 ||
                index >= series.GetPointCountAtIndex2( (int)index2 ) )
            {
              _indexMode = IndexMode.OutOfRange;
            }
          }

          // The second index is checked the same way against the row lengths at the truncated
          // first index and, when the first index has decimals, at the next one.
          if( index.HasDecimals() )
          {
            if( index2 < 0 ||
                index2 >= series.GetPointCountAtIndex1( (int)index ) ||
                index2 >= series.GetPointCountAtIndex1( (int)index + 1 ) )
            {
              IndexMode2 = IndexMode.OutOfRange;
            }
          }
          else
          {
            if( index2 < 0 ||
                index2 >= series.GetPointCountAtIndex1( (int)index ) )
            {
              IndexMode2 = IndexMode.OutOfRange;
            }
          }
        }

        // Refreshes the stored cursor values without a position notification; with an axis out of
        // range, those values become null.
        UpdateIndexValue( true, propagateSync );
      }

      // A position notification is raised only when binding to the end actually moved the cursor,
      // while the series change is announced on every path past the same-series check.
      if( moveToEndOfTime )
      {
        NotifyPositionChanged( propagateSync, useCursorSmartLoader );
      }

      NotifySeriesChanged( oldSeriesSelected, propagateSync );
    }

    public override void SetSeries( ISeries series, double index, ISeriesDimension dimension, bool propagateSync, bool useCursorSmartLoader )
    {
      // Only two-index series are accepted. The dimension is resolved on the new series, and the
      // other index keeps the cursor's current value.
      var seriesWithTwoIndexes = series as ISeries2Indexes;
      if( seriesWithTwoIndexes == null )
      {
        throw new ArgumentException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_ERR_INVALID_SERIES" ) );
      }

      IndexNumberForSeries2Indexes index2IndexNumberFromDimensionType = seriesWithTwoIndexes.GetIndexNumberForDimensionType( dimension.DimensionType );
      double index1Value;
      double index2Value;
      switch( index2IndexNumberFromDimensionType )
      {
        case IndexNumberForSeries2Indexes.Index1:
          index1Value = index;
          index2Value = Index2;
          break;
        case IndexNumberForSeries2Indexes.Index2:
          index1Value = Index;
          index2Value = index;
          break;
        default:
          throw new ArgumentException( string.Format( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_ERR_SERIES_DIMENSIONTYPE_DOESNT_CONATAIN_INDEX" ), index2IndexNumberFromDimensionType ), nameof( dimension ) );
      }

      SetSeries( seriesWithTwoIndexes, index1Value, index2Value, propagateSync, useCursorSmartLoader );
    }

    public int MoveToPreviousIndex2()
    {
      if( !CanMoveToPreviousIndex2 )
      {
        throw new InvalidOperationException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_ERR_CANNOTMOVE" ) );
      }

      // On a point the index drops by one (3 to 2); between points it snaps back to the lower
      // point (2.4 to 2) and the mode becomes OnDataPoint.
      switch( IndexMode2 )
      {
        case IndexMode.OnDataPoint:
          _index2 = (int)_index2 - 1;
          break;
        case IndexMode.BetweenTwoPoints:
          _index2 = (int)_index2;
          IndexMode2 = IndexMode.OnDataPoint;
          break;
      }

      // Sync is propagated and the position is reported with fixed true flags; the new second
      // index is returned.
      UpdateIndexValue( true, true );
      NotifyPositionChanged( true );

      return (int)_index2;
    }

    public int MoveToNextIndex2()
    {
      if( !CanMoveToNextIndex2 )
      {
        throw new InvalidOperationException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_ERR_CANNOTMOVE" ) );
      }

      // Steps to the next whole point from either mode, so 2 and 2.4 both become 3; the first
      // index and its mode are left unchanged.
      _index2 = (int)_index2 + 1;

      IndexMode2 = IndexMode.OnDataPoint;
      UpdateIndexValue( true, true );
      NotifyPositionChanged( true );

      return (int)_index2;
    }

    public bool CanMoveToIndexes( double index1, double index2 )
    {
      // Validity is decided by the series alone; the cursor's modes play no part.
      return Series2Indexes.IsValidPosition( index1, index2 );
    }

    public void MoveToIndexes( int index1, int index2, bool updateDataCursorReferenceDimension = true, bool propagateSync = true, bool useCursorSmartLoader = true )
    {
      if( !CanMoveToIndexes( index1, index2 ) )
      {
        throw new InvalidOperationException( Properties.Resources.ResourceManager.GetString( "DATACURSOR_ERR_ILLEGALMOVE" ) );
      }

      // A move to the points the cursor already sits on does nothing and raises no notification.
      if( _indexMode == IndexMode.OnDataPoint && (int)_index == index1 &&
          IndexMode2 == IndexMode.OnDataPoint && (int)_index2 == index2 )
      {
        return;
      }

      // Both indexes are placed on points, the stored values are refreshed, and the move is
      // notified.
      _index = index1;
      _index2 = index2;

      _indexMode = IndexMode.OnDataPoint;
      IndexMode2 = IndexMode.OnDataPoint;
      UpdateIndexValue( updateDataCursorReferenceDimension, propagateSync );
      NotifyPositionChanged( propagateSync, useCursorSmartLoader );
    }

    public void MoveToIndexes( double index1, double index2, bool updateDataCursorReferenceDimension = true, bool propagateSync = true, bool useCursorSmartLoader = true )
    {
      if( !CanMoveToIndexes( index1, index2 ) )
      {
        throw new InvalidOperationException( Properties.Resources.ResourceManager.GetString( "DATACURSOR_ERR_ILLEGALMOVE" ) );
      }

      // Unlike the integer overload, an unchanged position is still refreshed and notified. An
      // axis left OutOfRange, for example by SetSeries, regains a mode from its value here.
      if( _index.Equals( index1 ) && _index2.Equals( index2 ) )
      {
        if( _indexMode == IndexMode.OutOfRange || IndexMode2 == IndexMode.OutOfRange )
        {
          _indexMode = index1.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
          IndexMode2 = index2.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
        }
        UpdateIndexValue( updateDataCursorReferenceDimension, propagateSync );
        NotifyPositionChanged( propagateSync, useCursorSmartLoader );
        return;
      }

      // Values without decimals go through the integer overload, which skips the move when the
      // cursor already sits on those points.
      if( !index1.HasDecimals() && !index2.HasDecimals() )
      {
        MoveToIndexes( (int)index1, (int)index2, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader );
        return;
      }

      _index = index1;
      _index2 = index2;

      // Each axis with decimals becomes BetweenTwoPoints, so 2.5 and 4 give BetweenTwoPoints and
      // OnDataPoint.
      _indexMode = index1.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
      IndexMode2 = index2.HasDecimals() ? IndexMode.BetweenTwoPoints : IndexMode.OnDataPoint;
      UpdateIndexValue( updateDataCursorReferenceDimension, propagateSync );
      NotifyPositionChanged( propagateSync, useCursorSmartLoader );
    }

    public override void MoveToIndexes( double index1, double index2, ISeriesDimension dimension1, ISeriesDimension dimension2, bool updateDataCursorReferenceDimension, bool propagateSync, bool useCursorSmartLoader )
    {
      // The dimension arguments are not used: the pair is taken as first and second index, and an
      // invalid pair is ignored without error.
      if( CanMoveToIndexes( index1, index2 ) )
      {
        MoveToIndexes( index1, index2, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader );
      }
    }

    public void GetIndexesForSeries( ISeries2Indexes series, out double index1, out IndexMode indexMode1, out double index2, out IndexMode indexMode2 )
    {
      // The results default to NaN and OutOfRange. They stay that way when the cursor is out of
      // range, when the series is not among the owner's data series, or when the stored values are
      // missing.
      indexMode1 = IndexMode.OutOfRange;
      indexMode2 = IndexMode.OutOfRange;
      index1 = double.NaN;
      index2 = double.NaN;

      if( _indexMode == IndexMode.OutOfRange || IndexMode2 == IndexMode.OutOfRange )
      {
        return;
      }

      // For the cursor's own series, the current indexes and modes are returned only if the series
      // still accepts them.
      if( series.Equals( Series ) )
      {
        if( CanMoveToIndexes( _index, _index2 ) )
        {
          indexMode1 = _indexMode;
          indexMode2 = IndexMode2;
          index1 = _index;
          index2 = _index2;
        }

        return;
      }

      if( !Owner.DataSeries.Contains( series ) )
      {
        return;
      }

      if( _cursorDataPointValues == null || _cursorDataPointValues2 == null )
      {
        return;
      }

      // Another series locates the position from the stored values of both dimensions.
      series.GetIndexes( _cursorDataPointValues, _cursorDataPointValues2, out indexMode1, out indexMode2, out index1, out index2 );
    }

    /// <summary>
    /// Picks the series the cursor should sit on when the current one can no longer show it.
    /// The first ISeries2Indexes among the owner's series is the last fallback; with none, the
    /// cursor stays where it is, as it does when no series can show the cursor and the current one
    /// is still listed.
    /// </summary>
    public override void CheckSeries( bool propagateSync, bool useCursorSmartLoader )
    {
      // The candidate list keeps the owner's order, which decides both the fallback and the search
      // order below.
      var seriesWithTwoIndexesVisibleOnAGraph = Owner.DataCursorSeries.OfType<ISeries2Indexes>().ToList();
      int seriesIndex = seriesWithTwoIndexesVisibleOnAGraph.IndexOf( Series2Indexes );

      ISeries2Indexes seriesWithBothIndex;

      // Series not in list (anymore?)
      if( seriesIndex == -1 )
      {
        if( seriesWithTwoIndexesVisibleOnAGraph.Count == 0 )
        {
          return;
        }

        // The first series that can show the cursor wins; if none can, the first series in the
        // list is used.
        seriesWithBothIndex = seriesWithTwoIndexesVisibleOnAGraph.FirstOrDefault( Owner.CanShowDataCursorForSeries ) ?? seriesWithTwoIndexesVisibleOnAGraph[0];
      }
      // Current series
      else
      {
        // A current series that can still show the cursor is kept unchanged.
        if( Owner.CanShowDataCursorForSeries( Series2Indexes ) )
        {
          return;
        }

        // Without this check the loop below would never end when no series can show the cursor.
        if( !seriesWithTwoIndexesVisibleOnAGraph.Any( Owner.CanShowDataCursorForSeries ) )
        {
          return;
        }

        do
        {
          // Searches forward from the current series and wraps around; with 3 series and the
          // current one at position 1, it tries 2, then 0.
          seriesIndex = ( seriesIndex == seriesWithTwoIndexesVisibleOnAGraph.Count - 1 ) ? 0 : seriesIndex + 1;
        } while( !Owner.CanShowDataCursorForSeries( seriesWithTwoIndexesVisibleOnAGraph[seriesIndex] ) );

        seriesWithBothIndex = seriesWithTwoIndexesVisibleOnAGraph[seriesIndex];
      }


      // The chosen series is positioned from the stored values; if either axis cannot be found
      // there, the cursor starts at 0, 0. A cursor bound to the end is moved to the end of its row
      // by SetSeries instead.
      GetIndexesForSeries( seriesWithBothIndex, out double indexFirst, out var indexFirstMode, out double indexSecond, out var indexSecondMode );
      if( indexFirstMode == IndexMode.OutOfRange || indexSecondMode == IndexMode.OutOfRange )
      {
        indexFirst = 0;
        indexSecond = 0;
      }

      SetSeries( seriesWithBothIndex, indexFirst, indexSecond, propagateSync, useCursorSmartLoader );
    }

    public override bool CheckRangeValidity()
    {
      // The range is valid only when neither axis is out of range.
      return IndexMode != IndexMode.OutOfRange && IndexMode2 != IndexMode.OutOfRange;
    }

    public override bool IsSeriesSupported( IDataSeries series )
    {
      return series is ISeries2Indexes;
    }

    protected override void NotifyPositionChanged( bool propagateSync = true, bool useCursorSmartLoader = true )
    {
      // IsAtEnd is read again before each position notification, so moving off the last point
      // clears the binding and moving onto it sets it.
      _boundToEnd = IsAtEnd;
      base.NotifyPositionChanged( propagateSync, useCursorSmartLoader );
    }

    protected virtual void MoveToClosestPosition( CursorDataPointValues value1, CursorDataPointValues value2, bool updateDataCursorReferenceDimension, bool propagateSync, bool useCursorSmartLoader )
    {
      // The stored values are not used here. The fallback is the first point (0, 0); if the series
      // rejects even that, both axes become NaN and OutOfRange, and no notification is raised.
      if( CanMoveToIndexes( 0, 0 ) )
      {
        MoveToIndexes( 0, 0, updateDataCursorReferenceDimension, propagateSync, useCursorSmartLoader );
        return;
      }

      _index = double.NaN;
      _index2 = double.NaN;

      _indexMode = IndexMode.OutOfRange;
      IndexMode2 = IndexMode.OutOfRange;
      UpdateIndexValue( updateDataCursorReferenceDimension, propagateSync );
    }

    protected override void UpdateIndexValue( bool updateDataCursorReferenceDimension, bool? propagateSync = null )
    {
      // Updating the reference dimension needs propagateSync to choose it, so true with a null
      // propagateSync throws ArgumentException, while false with null is allowed.
      if( updateDataCursorReferenceDimension && !propagateSync.HasValue )
      {
        throw new ArgumentException( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR_ERR_PROPAGATESYNC_DETERMINE_USECURSORSYNCDIMENSIONTYPE" ) );
      }

      if( updateDataCursorReferenceDimension )
      {
        // A move that is not propagated makes the stored values use the owner's cursor sync
        // dimension types; a propagated move makes them use the owner's base dimension types.
        _useCursorSyncDimensionType = !propagateSync.Value;
      }

      // Both stored values are recomputed from the current indexes, then CheckIsBound may set the
      // end binding.
      GetCurrentValuesForOwnerBaseDimensions( out _cursorDataPointValues, out _cursorDataPointValues2 );

      CheckIsBound( );
    }

    protected override bool MoveToEndWithoutNotification( bool updateDataCursorReferenceDimension, bool? propagateSync = null )
    {
      bool endOfTimePositionChanged = false;
      // The target is the last second-index point of the row at the truncated first index: with 8
      // points there it is 7, and no move happens when _index2 is already exactly 7.
      if( Series2Indexes != null && Series2Indexes.GetPointCountAtIndex1( (int) _index ) > 0 )
      {
        int index2 = Series2Indexes.GetPointCountAtIndex1( (int)_index ) - 1;

        if( _index2.HasDecimals() || index2 != (int)_index2 )
        {
          endOfTimePositionChanged = MoveToIndexWithoutNotification( (int)_index, index2, updateDataCursorReferenceDimension, propagateSync );
        }
      }

      // The binding is set even when the row is empty or no move was needed; the result tells only
      // whether the position changed.
      _boundToEnd = true;

      return endOfTimePositionChanged;
    }

    static IndexMode GetSeriesIndex( float value, IEnumerable<float> values, out double foundIndex, bool snapToPoint )
    {
      // Copies the values to an array and leaves the search to SeriesHelper.GetIndexFromArray.
      return SeriesHelper.GetIndexFromArray( value, values.ToArray(), out foundIndex, snapToPoint );
    }

    static IndexMode GetSeriesIndex( DateTime value, IEnumerable<DateTime> values, out double foundIndex, bool snapToPoint )
    {
      // DateTime values are compared through their Ticks.
      return SeriesHelper.GetIndexFromArray( value.Ticks, values.Select( v => v.Ticks ).ToArray(), out foundIndex, snapToPoint );
    }

    IndexMode TryGetSeriesIndex2( object value, ISeriesDimension dimension, double index1, out double foundIndex, bool snapToPoint )
    {
      // Searches along the second index within the row at the given first index. Non-Time
      // dimensions are read as float, so value must hold a boxed float there and a boxed DateTime
      // for Time, or the unboxing cast throws.
      var series = (ISeries2Indexes)Series;

      if( !Equals( dimension.DimensionType, SeriesDimensionType.Time ) )
      {
        return GetSeriesIndex( (float)value, series.GetValuesAtIndex1<float>( index1, dimension ), out foundIndex, snapToPoint );
      }

      return GetSeriesIndex( (DateTime)value, series.GetValuesAtIndex1<DateTime>( index1, dimension ), out foundIndex, snapToPoint );
    }

    IndexMode TryGetSeriesIndex1( object value, ISeriesDimension dimension, double index2, out double foundIndex, bool snapToPoint )
    {
      // Counterpart of TryGetSeriesIndex2: searches along the first index with the second index
      // fixed.
      var series = (ISeries2Indexes)Series;

      if( !Equals( dimension.DimensionType, SeriesDimensionType.Time ) )
      {
        return GetSeriesIndex( (float)value, series.GetValuesAtIndex2<float>( index2, dimension ), out foundIndex, snapToPoint );
      }

      return GetSeriesIndex( (DateTime)value, series.GetValuesAtIndex2<DateTime>( index2, dimension ), out foundIndex, snapToPoint );
    }

    bool MoveToIndexWithoutNotification( int index1, int index2, bool updateDataCursorReferenceDimension, bool? propagateSync = null )
    {
      // Moves onto two points without notifying. It returns false and changes nothing when the
      // series rejects the pair.
      if( !CanMoveToIndexes( index1, index2 ) )
      {
        return false;
      }

      _index = index1;
      _index2 = index2;

      _indexMode = IndexMode.OnDataPoint;
      IndexMode2 = IndexMode.OnDataPoint;

      UpdateIndexValue( updateDataCursorReferenceDimension, propagateSync );

      return true;
    }

    internal void GetCurrentValuesForOwnerBaseDimensions( out CursorDataPointValues cursorDataPointValues1, out CursorDataPointValues cursorDataPointValues2 )
    {
      // _useCursorSyncDimensionType, set in UpdateIndexValue, chooses between the owner's cursor
      // sync types and its base types; without a series both results are null.
      if( Series2Indexes != null )
      {
        var seriesDimensionTypeForValues1 = _useCursorSyncDimensionType ? Owner.CursorSyncSeriesDimensionType : Owner.BaseDimensionType;
        var seriesDimensionTypeForValues2 = _useCursorSyncDimensionType ? Owner.CursorSyncSeriesDimensionType2 : Owner.BaseDimensionType2;

        cursorDataPointValues1 = GetCurrentCursorDataPointValuesForDimensionType( seriesDimensionTypeForValues1 );
        cursorDataPointValues2 = GetCurrentCursorDataPointValuesForDimensionType( seriesDimensionTypeForValues2 );
      }
      else
      {
        cursorDataPointValues1 = null;
        cursorDataPointValues2 = null;
      }
    }

    internal override CursorDataPointValues GetCurrentCursorDataPointValuesForDimensionType( SeriesDimensionType seriesDimensionType )
    {
      var seriesDimension = Series2Indexes[seriesDimensionType];

      // Returns null when the series lacks the dimension, when either axis is out of range, or
      // when the series rejects the position.
      if( seriesDimension == null || _indexMode == IndexMode.OutOfRange || IndexMode2 == IndexMode.OutOfRange )
      {
        return null;
      }

      if( !CanMoveToIndexes( _index, _index2 ) )
      {
        return null;
      }

      var cursorDataPointValues = new CursorDataPointValues( seriesDimension );
      switch( seriesDimension.ValuesType )
      {
        case SeriesDimensionValuesType.Float:
          // For a float dimension, the point's time is attached as AssociatedTimeValue when the
          // series has a Time dimension with a value at that point.
          if( Series2Indexes.GetValue( _index, _index2, seriesDimension, out float time ) )
          {
            cursorDataPointValues.CursorValueForReferenceDimension = time;

            var timeDimension = Series2Indexes[SeriesDimensionType.Time];
            if( timeDimension != null && Series2Indexes.GetValue( _index, _index2, timeDimension, out DateTime associatedTimeValue ) )
            {
              cursorDataPointValues.AssociatedTimeValue = associatedTimeValue;
            }

            return cursorDataPointValues;
          }
          else
          {
            return null;
          }
        case SeriesDimensionValuesType.DateTime:
          // A DateTime dimension carries only its own value; a failed read returns null.
          if( Series2Indexes.GetValue( _index, _index2, seriesDimension, out DateTime time2 ) )
          {
            cursorDataPointValues.CursorValueForReferenceDimension = time2;
            return cursorDataPointValues;
          }
          else
          {
            return null;
          }
        default:
          // Value types other than float and DateTime throw NotSupportedException.
          throw new NotSupportedException( string.Format( Properties.Resources.ResourceManager.GetString( "SINGLEDATACURSOR2INDEXES_ERR_NOT_SUPPORTED_VALUETYPE" ), seriesDimension.ValuesType ) );
      }
    }

    void RegisterSeriesEvents()
    {
      // SetSeries calls UnregisterSeriesEvents before replacing the series and this method
      // afterwards, so OnSeriesModified follows the current series.
      if( Series2Indexes != null )
      {
        Series2Indexes.SeriesModified += OnSeriesModified;
      }
    }

    void UnregisterSeriesEvents()
    {
      if( Series2Indexes != null )
      {
        Series2Indexes.SeriesModified -= OnSeriesModified;
      }
    }

    void RegisterOwnerEvents()
    {
      // Hooked in the constructor and removed in Dispose.
      Owner.BaseDimensionType2Changing += OnOwnerBaseDimensionType2Changing;
    }

    void UnregisterOwnerEvents()
    {
      Owner.BaseDimensionType2Changing -= OnOwnerBaseDimensionType2Changing;
    }

    public override CursorSyncEventArgs GetCursorSyncInfo( bool propagateSync, bool useCursorSmartLoader )
    {
      // Reads the values in the owner's cursor sync dimension types, whatever
      // _useCursorSyncDimensionType holds. If either value cannot be read, no sync info is
      // returned.
      var cursorDataPointValues1 = GetCurrentCursorDataPointValuesForDimensionType( Owner.CursorSyncSeriesDimensionType );
      var cursorDataPointValues2 = GetCurrentCursorDataPointValuesForDimensionType( Owner.CursorSyncSeriesDimensionType2 );

      if( cursorDataPointValues1 == null || cursorDataPointValues2 == null )
      {
        return null;
      }

      // Each sync dimension maps to DateTime when it is Time and to float otherwise, which gives
      // four generic forms. The casts need the read values to be of exactly those types, and
      // _boundToEnd is passed along with them.
      if( Equals( Owner.CursorSyncSeriesDimensionType, SeriesDimensionType.Time ) )
      {
        if( Equals( Owner.CursorSyncSeriesDimensionType2, SeriesDimensionType.Time ) )
        {
          return new SingleCursorSync2IndexesEventArgs<DateTime, DateTime>( propagateSync,
              useCursorSmartLoader,
              Owner.CursorSyncSeriesDimensionType,
              Owner.CursorSyncSeriesDimensionType2,
              (DateTime)cursorDataPointValues1.CursorValueForReferenceDimension,
              (DateTime)cursorDataPointValues2.CursorValueForReferenceDimension,
              _boundToEnd );
        }
        else
        {
          return new SingleCursorSync2IndexesEventArgs<DateTime, float>( propagateSync,
              useCursorSmartLoader,
              Owner.CursorSyncSeriesDimensionType,
              Owner.CursorSyncSeriesDimensionType2,
              (DateTime)cursorDataPointValues1.CursorValueForReferenceDimension,
              (float)cursorDataPointValues2.CursorValueForReferenceDimension,
              _boundToEnd );
        }
      }
      else
      {
        if( Equals( Owner.CursorSyncSeriesDimensionType2, SeriesDimensionType.Time ) )
        {
          return new SingleCursorSync2IndexesEventArgs<float, DateTime>( propagateSync,
              useCursorSmartLoader,
              Owner.CursorSyncSeriesDimensionType,
              Owner.CursorSyncSeriesDimensionType2,
              (float)cursorDataPointValues1.CursorValueForReferenceDimension,
              (DateTime)cursorDataPointValues2.CursorValueForReferenceDimension,
              _boundToEnd );
        }
        else
        {
          return new SingleCursorSync2IndexesEventArgs<float, float>( propagateSync,
              useCursorSmartLoader,
              Owner.CursorSyncSeriesDimensionType,
              Owner.CursorSyncSeriesDimensionType2,
              (float)cursorDataPointValues1.CursorValueForReferenceDimension,
              (float)cursorDataPointValues2.CursorValueForReferenceDimension,
              _boundToEnd );
        }
      }
    }

    public override void Dispose()
    {
      // Unhooks from the series and the owner before the base cleanup.
      UnregisterSeriesEvents();
      UnregisterOwnerEvents();
      base.Dispose();
    }
    //<summary>
    //Move the cursor to the end of the series.
    //</summary>
    public void MoveToEndOfTime()
    {
      // Moves with sync propagated and notifies only if the position changed; the end binding is
      // set either way.
      bool positionChanged = MoveToEndWithoutNotification( true, true );
      if( positionChanged )
      {
        NotifyPositionChanged( true );
      }
    }

    void CheckIsBound()
    {
      // Only sets the binding; clearing it is left to NotifyPositionChanged.
      if( IsAtEnd )
      {
        _boundToEnd = true;
      }
    }

    void OnSeriesModified( object sender, EventArgs args )
    {
      // The current position is the fallback target when the stored values cannot be used.
      double index1 = _index;
      double index2 = _index2;
      var indexMode1 = _indexMode;
      var indexMode2 = IndexMode2;

      bool endOfTimePositionChanged = false;
      // A cursor bound to the end whose row still has points moves to the new last point instead
      // of being located by value; with an empty row it is located by value like any other cursor.
      if( _boundToEnd && Series2Indexes.GetPointCountAtIndex1( (int)index1 ) > 0 )
      {
        endOfTimePositionChanged = MoveToEndWithoutNotification( false );
      }
      else
      {
        // Otherwise the position is found again from the stored values, but only when each value's
        // runtime type matches its dimension's value type; a mismatch keeps the snapshot.
        if( _cursorDataPointValues != null && _cursorDataPointValues2 != null )
        {
          switch( _cursorDataPointValues.ReferenceDimension.ValuesType )
          {
            case SeriesDimensionValuesType.Float:
              switch( _cursorDataPointValues2.ReferenceDimension.ValuesType )
              {
                case SeriesDimensionValuesType.Float:
                  if( _cursorDataPointValues.CursorValueForReferenceDimension is float && _cursorDataPointValues2.CursorValueForReferenceDimension is float )
                  {
                    Series2Indexes.GetIndexes( _cursorDataPointValues, _cursorDataPointValues2, out indexMode1, out indexMode2, out index1, out index2 );
                  }

                  break;
                case SeriesDimensionValuesType.DateTime:
                  if( _cursorDataPointValues.CursorValueForReferenceDimension is float && _cursorDataPointValues2.CursorValueForReferenceDimension is DateTime )
                  {
                    Series2Indexes.GetIndexes( _cursorDataPointValues, _cursorDataPointValues2, out indexMode1, out indexMode2, out index1, out index2 );
                  }

                  break;
                default:
                  throw new NotSupportedException( $"Dimensiontype '{_cursorDataPointValues2.ReferenceDimension.ValuesType}' should not exist here since it should not be used in the dropdown. For some reason it was used here." );
              }
              break;
            case SeriesDimensionValuesType.DateTime:
              switch( _cursorDataPointValues2.ReferenceDimension.ValuesType )
              {
                case SeriesDimensionValuesType.Float:
                  if( _cursorDataPointValues.CursorValueForReferenceDimension is DateTime && _cursorDataPointValues2.CursorValueForReferenceDimension is float )
                  {
                    Series2Indexes.GetIndexes( _cursorDataPointValues, _cursorDataPointValues2, out indexMode1, out indexMode2, out index1, out index2 );
                  }

                  break;
                case SeriesDimensionValuesType.DateTime:
                  if( _cursorDataPointValues.CursorValueForReferenceDimension is DateTime && _cursorDataPointValues2.CursorValueForReferenceDimension is DateTime )
                  {
                    Series2Indexes.GetIndexes( _cursorDataPointValues, _cursorDataPointValues2, out indexMode1, out indexMode2, out index1, out index2 );
                  }

                  break;
                default:
                  throw new NotSupportedException( $"Dimensiontype '{_cursorDataPointValues2.ReferenceDimension.ValuesType}' should not exist here since it should not be used in the dropdown. For some reason it was used here." );
              }
              break;
            default:
              throw new NotSupportedException( $"Dimensiontype '{_cursorDataPointValues2.ReferenceDimension.ValuesType}' should not exist here since it should not be used in the dropdown. For some reason it was used here." );
          }
        }

        // These moves pass false flags: no reference dimension update, no sync propagation and no
        // smart loader.
        if( indexMode1 != IndexMode.OutOfRange && indexMode2 != IndexMode.OutOfRange && CanMoveToIndexes( index1, index2 ) )
        {
          MoveToIndexes( index1, index2, false, false, false );
        }
        else
        {
          // If the position cannot be recovered, MoveToClosestPosition goes to (0, 0) or marks
          // both axes OutOfRange.
          MoveToClosestPosition( _cursorDataPointValues, _cursorDataPointValues2, false, false, false );
        }
      }

      // Only the end-bound path notifies here; the other paths notify through MoveToIndexes, if at
      // all.
      if( endOfTimePositionChanged )
      {
        NotifyPositionChanged( false, false );
      }
    }

    void OnOwnerBaseDimensionType2Changing( object sender, EventArgs eventArgs )
    {
      // Recomputes the stored values as the owner's second base dimension type starts to change,
      // leaving _useCursorSyncDimensionType as it is. A null propagateSync is allowed because the
      // reference dimension is not updated.
      UpdateIndexValue( false );
    }
  }
}
