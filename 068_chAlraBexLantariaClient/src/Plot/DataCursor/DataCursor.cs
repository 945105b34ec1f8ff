/*
 * Abstract base for plot data cursors: it holds the required owner and exposes three events that
 * subclasses raise through protected Notify helpers. Position and smart-loader notifications both
 * build their payload with the abstract GetCursorSyncInfo, so each subclass decides what sync data
 * is sent. Series notifications instead carry the previous series and the propagate flag. Sync
 * coming from other cursors enters through HandleSyncCursorPositionChanged, which each subclass
 * implements.
 */
using System;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;

namespace ch.AlraBex.Lantaria.Client.Plot.DataCursor
{
    public abstract class DataCursor : IDisposable
    {
        public event Lantaria.EventHandler<DataCursor, CursorSyncEventArgs> PositionChanged;
        public event Lantaria.EventHandler<DataCursor, CursorSyncEventArgs> CursorSmartLoaderConstraintsChanged;
        public event EventHandler<Lantaria.EventArgs<IDataSeries, bool>> SeriesChanged;

        public IDataCursorOwner Owner { get; private set; }
        public abstract IDataSeries Series { get; }
        public abstract DataCursorType DataCursorType { get; }

        protected DataCursor(IDataCursorOwner owner)
        {
            // Owner is checked once here, so later code can read Owner without a null check.
            if (owner == null) { throw new ArgumentNullException("owner"); }

            Owner = owner;
        }

        public abstract void HandleSyncCursorPositionChanged(CursorSyncEventArgs cursorSyncEventArgs, bool isLiveData);

        public void HandleCursorSmartLoaderConstraintsChanged()
        {
            // Sync is always propagated from this entry point, and the smart loader is always
            // requested.
            NotifyCursorSmartLoaderConstraintsChanged(true);
        }

        public abstract void CheckSeries(bool propagateSync, bool useCursorSmartLoader);
        public abstract bool CheckRangeValidity();
        public abstract bool IsSeriesSupported(IDataSeries series);

        /// <summary>
        /// Does nothing here; DualDataCursor's override calls it and then removes its own
        /// subscriptions.
        /// </summary>
        public virtual void Dispose()
        {
        }

        protected virtual void NotifyPositionChanged(bool propagateSync = true, bool useCursorSmartLoader = true)
        {
            // The arguments are built before the subscriber check, so GetCursorSyncInfo runs even
            // with no listeners. It may return null, as DualDataCursor does when a sub-cursor has
            // no value, and subscribers then receive null.
            var eventArgs = GetCursorSyncInfo(propagateSync, useCursorSmartLoader);
            if (PositionChanged != null)
            {
                PositionChanged(this, eventArgs);
            }
        }

        public abstract CursorSyncEventArgs GetCursorSyncInfo(bool propagateSync, bool useCursorSmartLoader);

        protected void NotifyCursorSmartLoaderConstraintsChanged(bool propagateSync)
        {
            // Unlike position notifications, use of the smart loader is forced to true here; only
            // the propagate flag varies.
            var eventArgs = GetCursorSyncInfo(propagateSync, true);
            if (CursorSmartLoaderConstraintsChanged != null)
            {
                CursorSmartLoaderConstraintsChanged(this, eventArgs);
            }
        }

        protected void NotifySeriesChanged(IDataSeries oldSeries, bool propagateSync)
        {
            if (SeriesChanged != null)
            {
                SeriesChanged(this, new Lantaria.EventArgs<IDataSeries, bool>(oldSeries, propagateSync));
            }
        }

        public abstract bool ShouldUpdateDataCursorSmartLoaderConstraints(CursorSyncEventArgs lastCursorSyncEventArgs, double nbItemsInNoUpdateRange);
    }
}
