/*
 * Defines the shared behaviour of a mirror data cursor bound to one one-index series, and leaves
 * the concrete sub-cursors, synchronisation and stepping to subclasses. Construction stores the
 * series, then calls InitDataCursors, RegisterInternalCursorEvents and RegisterSeriesEvents in
 * that order, so sub-cursors exist before their events are hooked; Dispose removes both
 * subscriptions. CheckSeries picks a replacement series from the owner's list and passes it to
 * SetSeries. MoveToBeginingOfRange and MoveToEndOfRange turn a value range into an index for the
 * sub-cursor that GetSingleDataCursorByLimit chooses.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor;

[Serializable]
public abstract class MirrorDataCursorBase : DataCursor
{
    /// <summary>
    /// The three hooks run here, before the subclass constructor body, so InitDataCursors can rely
    /// only on subclass field initialisers, which C# runs before this base constructor.
    /// </summary>
    protected MirrorDataCursorBase(IDataCursorOwner1BaseDimension owner, ISeries1Index series)
        : base(owner)
    {
        this.Series1Index = series ?? throw new ArgumentNullException("series");

        this.InitDataCursors(owner);
        this.RegisterInternalCursorEvents();
        this.RegisterSeriesEvents();
    }

    protected abstract void InitDataCursors(IDataCursorOwner1BaseDimension owner);

    public override IDataSeries Series => this.Series1Index;

    /// <summary>
    /// Settable so SetSeries can swap the series; each swap must unregister SeriesModified before
    /// the change and register it again after.
    /// </summary>
    protected ISeries1Index Series1Index { get; set; }

    public abstract void MoveToInitialPositions();

    #region classes event management

    protected abstract void RegisterInternalCursorEvents();

    protected abstract void UnregisterInternalCursorEvents();

    #endregion

    public override bool IsSeriesSupported(IDataSeries series)
    {
        return series is ISeries1Index;
    }

    #region IDisposable pattern

    public override void Dispose()
    {
        base.Dispose();

        this.UnregisterSeriesEvents();
        this.UnregisterInternalCursorEvents();
    }

    #endregion

    #region IDataCursor members

    protected abstract void OnSeriesModified(object sender, EventArgs args);
    #endregion //IDataCursor members

    protected abstract void SynchronizeCursor(DataCursor dataCursorMoved,
        CursorSyncEventArgs cursorSyncEventArgs);

    public abstract void SetSeries(ISeries1Index series, double indexA, double indexB, bool propagateSync, bool useCursorSmartLoader);

    public abstract void MoveToIndex(CursorsKey cursorsKey, double index, bool updateDataCursorReferenceDimension = true,
        bool propagateSync = true, bool useCursorSmartLoader = true);

    /// <summary>
    /// Example: list [S0, S1, S2], current S0 hidden, S1 without data, S2 visible with data: the
    /// loop visits 1, then 2, and S2 is chosen. A current series missing from the list falls back
    /// to the first visible series with data, or else to the first entry.
    /// </summary>
    public override void CheckSeries(bool propagateSync, bool useCursorSmartLoader)
    {
        // Only one-index series are candidates. An empty list leaves the cursor unchanged.
        var series = this.Owner.DataCursorSeries.OfType<ISeries1Index>().ToList();

        var currentSeriesIndex = series.IndexOf(this.Series1Index);

        ISeries1Index newSeries;

        //current series not known anymore, use default series
        if (currentSeriesIndex == -1)
        {
            if (series.Count == 0)
            {
                return;
            }

            newSeries = series.FirstOrDefault(s => s.HasData && s.Visible) ?? series[0];
        }
        else if (this.Series1Index.Visible && this.Series1Index.HasData)
        {
            // The current series is still visible and has data, so nothing changes.
            return;
        }
        else if (!series.Any(s => s.Visible && s.HasData))
        {
            return;
        }
        else //search if new series exist (only when a series become visible)
        {
            // Wraps from the last entry to 0; it ends because the branch above proved that a
            // visible series with data exists, and the current one is not such a series.
            do
            {
                currentSeriesIndex = (currentSeriesIndex == series.Count - 1) ? 0 : currentSeriesIndex + 1;
            }
            while (!series[currentSeriesIndex].Visible || !series[currentSeriesIndex].HasData);

            newSeries = series[currentSeriesIndex];
        }

        IndexMode indexModeA;
        double indexA = this.GetIndexForSeries(CursorsKey.CursorA, newSeries, out indexModeA);

        IndexMode indexModeB;
        double indexB = this.GetIndexForSeries(CursorsKey.CursorB, newSeries, out indexModeB);

        // A cursor position that cannot be expressed on the new series falls back to index 0.
        this.SetSeries(newSeries,
            indexModeA == IndexMode.OutOfRange ? 0 : indexA,
            indexModeB == IndexMode.OutOfRange ? 0 : indexB, propagateSync, useCursorSmartLoader);
    }

    #region IMouseMoveableDataCursor members

    public abstract double GetIndexForSeries(CursorsKey cursorsKey, ISeries1Index series, out IndexMode indexMode);

    protected abstract bool CanMoveToPreviousIndex();
    public abstract void MoveToPreviousIndex();
    protected abstract bool CanMoveToNextIndex();
    public abstract void MoveToNextIndex();
    protected abstract SingleDataCursor1Index GetSingleDataCursorByLimit(Range<float> valueRange,bool moveToBeginin = true);
    
    /// <summary>
    /// Places the chosen sub-cursor at the first point inside the range, starting from the index of
    /// the range minimum. Example: the minimum falls at fractional index 4.3, so point 5 is tried;
    /// if its value is below the maximum and the cursor can go there, it lands on 5, otherwise on
    /// 4.3. A failed value read leaves the cursor where it was; a minimum outside the series sends
    /// it to the beginning.
    /// </summary>
    public virtual void MoveToBeginingOfRange(Range<float> valueRange)
    {
        var minimum = valueRange.Min;
        var maximum = valueRange.Max;

        var dimension = this.Series1Index[this.Owner.BaseDimensionType];

        var singleDataCursorByLimit = this.GetSingleDataCursorByLimit(valueRange);

        IndexMode indexMode = this.Series1Index.GetIndex(new CursorDataPointValues(dimension, minimum),out var indexD);

        switch (indexMode)
        {
            case IndexMode.OnDataPoint:
                singleDataCursorByLimit.MoveToIndex((int) indexD);
                break;
            
            case IndexMode.BetweenTwoPoints:
                {
                
                    int previousIndex = ((int) indexD)+1;
                
                    if (!this.Series1Index.GetValue(previousIndex,dimension, out float valuePreviousIndex))
                    {
                        return;
                    }
                
                    if (valuePreviousIndex < maximum && singleDataCursorByLimit.CanMoveToIndex(previousIndex))
                    {
                        singleDataCursorByLimit.MoveToIndex(previousIndex);
                    }
                    else
                    {
                        singleDataCursorByLimit.MoveToIndex(indexD);
                    }                
                    break;
                }
            case IndexMode.OutOfRange:
                singleDataCursorByLimit.MoveToBeginning();
                break;
            
            
            default:
                throw new NotSupportedException($"unsupported index mode {indexMode}");
        }
        
    }

 
    
    #endregion

    #region IDataCursor members

    /// <summary>
    /// Works like MoveToBeginingOfRange but from the range maximum: a maximum at fractional index
    /// 4.3 tries point 4, which is used if its value is above the minimum, otherwise 4.3; a maximum
    /// exactly on the last point or outside the series sends the cursor to the end.
    /// </summary>
    public virtual void MoveToEndOfRange(Range<float> valueRange)
    {
        var minimum = valueRange.Min;
        var maximum = valueRange.Max;

        var dimension = this.Series1Index[this.Owner.BaseDimensionType];

        var singleDataCursorByLimit = this.GetSingleDataCursorByLimit(valueRange,false);
        
        IndexMode indexMode = this.Series1Index.GetIndex(new CursorDataPointValues(dimension, maximum),out var indexD);

        switch (indexMode)
        {
            case IndexMode.OnDataPoint:

                if ((int) indexD == (this.Series1Index.PointCount - 1))
                {
                    singleDataCursorByLimit.MoveToEnd();
                }
                else
                {
                    singleDataCursorByLimit.MoveToIndex((int) indexD);
                }
                break;
            
            case IndexMode.BetweenTwoPoints:
                {
                    int previousIndex = (int) indexD;
                
                    if (!this.Series1Index.GetValue(previousIndex,dimension, out float valuePreviousIndex))
                    {
                        return;
                    }
                
                    if (valuePreviousIndex > minimum && singleDataCursorByLimit.CanMoveToIndex(previousIndex))
                    {
                        singleDataCursorByLimit.MoveToIndex(previousIndex);
                    }
                    else
                    {
                        singleDataCursorByLimit.MoveToIndex(indexD);
                    }                
                    break;
                }
            case IndexMode.OutOfRange:
                singleDataCursorByLimit.MoveToEnd();
                break;
            
            
            default:
                throw new NotSupportedException($"unsupported index mode {indexMode}");
        }
    }
    #endregion //IDataCursor members

    #region Helpers

    /// <summary>
    /// True only when the series is an ISpectrumSeries reporting a full spectrum; the subclass uses
    /// it to decide whether both halves are active.
    /// </summary>
    public bool IsSeriesFullSpectrum => this.Series1Index is ISpectrumSeries && (this.Series1Index as ISpectrumSeries).IsFullSpectrum;
  

    protected void RegisterSeriesEvents()
    {
        if (this.Series1Index != null)
        {
            this.Series1Index.SeriesModified += this.OnSeriesModified;
        }
    }

    protected void UnregisterSeriesEvents()
    {
        if (this.Series1Index != null)
        {
            this.Series1Index.SeriesModified -= this.OnSeriesModified;
        }
    }

    #endregion
}
