/*
 * Abstract base for a view that draws a data cursor for one series on a chart. It subscribes to
 * the data cursor, the cursor's series, its own series, the chart, the chart control and, when
 * given, the axis system data, and routes those events to the abstract Update and
 * HandleColorChange hooks. Every handler and RefreshView takes an upgradeable read lock and
 * returns early once Dispose, under the write lock, has unsubscribed and set IsDisposed. A parent
 * view can share its lock with children. Neither constructor subscribes; derived classes must call
 * RegisterEvents themselves.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.Chart2D;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    public abstract class CursorView : ICursorView
    {
        #region Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CursorView));

        /// <summary>
        /// Gates Update. With axis system data it stays false until RegisterEvents copies Active;
        /// with the series-only constructor it is set true and nothing changes it afterwards.
        /// </summary>
        private bool _axisSystemDataActive;
        private readonly AxisSystemData _axisSystemData;
        private ReaderWriterLockSlim _lock;

        /// <summary>
        /// Set only after a Dispose that completes without error, and read under the lock by every
        /// handler.
        /// </summary>
        protected bool IsDisposed;
        protected ICursorView Parent;

        #endregion

        #region Constructors
        
        protected CursorView(DataCursor.DataCursor dataCursor, Chart.Chart chart, AxisSystemData axisSystemData)
        {
            if (axisSystemData == null)
            {
                throw new ArgumentNullException(nameof(axisSystemData));
            }

            // The axis system data must carry an IDataSeries, which becomes Series; any other
            // series type throws before any field is set.
            if (!(axisSystemData.Series is IDataSeries))
            {
                throw new InvalidOperationException("IDataSeries is not supported.");
            }

            _axisSystemData = axisSystemData;
            DataCursor = dataCursor ?? throw new ArgumentNullException(nameof(dataCursor));
            Chart = chart ?? throw new ArgumentNullException(nameof(chart));
            Series = (IDataSeries)_axisSystemData.Series;

            // Recursion support is required because handlers that hold the upgradeable lock call
            // RefreshView, which enters it again on the same thread; without it
            // ReaderWriterLockSlim would throw LockRecursionException. Assigning through the
            // property also calls the virtual HandleLockChanged during base construction, so an
            // override runs before the derived constructor body.
            Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        }

        protected CursorView(DataCursor.DataCursor dataCursor, Chart.Chart chart, IDataSeries series)
        {
            DataCursor = dataCursor ?? throw new ArgumentNullException(nameof(dataCursor));
            Chart = chart ?? throw new ArgumentNullException(nameof(chart));
            Series = series ?? throw new ArgumentNullException(nameof(series));

            Lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

            // Without axis system data, Update is gated only by the disposed state and series
            // membership.
            _axisSystemDataActive = true;
        }
        
        #endregion

        #region Properties
        
        public abstract bool IsInPrimaryMouseTrackingSession { get; set; }

        public abstract bool IsInSecondaryMouseTrackingSession { get; set; }

        public virtual bool IsNotifyingModel { get; set; }

        public ICursorView ParentCursorView
        {
            get
            {
                return Parent;
            }

            // A parent without a lock leaves this view's lock unchanged; a parent with one makes
            // both views serialize on the same lock.
            set
            {
                Parent = value;

                if (Parent?.Lock != null)
                {
                    Lock = Parent.Lock;
                }
            }
        }

        public ReaderWriterLockSlim Lock
        {
            get => _lock;
            set
            {
                _lock = value;
                HandleLockChanged();
            }
        }

        public DataCursor.DataCursor DataCursor { get; }

        public Chart.Chart Chart { get; }
        public IDataSeries Series { get; }

        /// <summary>
        /// This is the colour of the cursor's current series, which can differ from Series.
        /// </summary>
        public Color Color => DataCursor.Series.Color;

        [Obsolete("This can be removed from the interface and implementation when the new Lightning cursor for polar is available.")]
        public virtual bool IsMouseNearPrimaryCursor => false;

        public virtual bool IsSecondaryMouseTrackingSupported { get; set; }

        #endregion
        
        #region Methods

        /// <summary>
        /// Update runs only if the view is not disposed, the cursor owner's series list still
        /// contains Series, and the axis system data is active. Only one thread can hold
        /// upgradeable mode at a time, so refreshes and handlers from different threads run one
        /// after another, and none overlaps Dispose.
        /// </summary>
        public void RefreshView()
        {
            Lock.EnterUpgradeableReadLock();

            try
            {
                if (IsDisposed)
                {
                    return;
                }

                if (DataCursor.Owner.DataSeries.Contains(Series) &&
                    _axisSystemDataActive)
                {
                    Update();
                }
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Waits for any running handler before unsubscribing. An exception is logged and
        /// swallowed, and in that case IsDisposed stays false, so later events are still handled.
        /// </summary>
        public virtual void Dispose()
        {
            Lock.EnterWriteLock();

            try
            {
                UnregisterSeriesEvents();
                UnregisterDataCursorEvents();
                UnregisterChartControlEvents();
                UnregisterChartEvents();

                if (_axisSystemData != null)
                {
                    UnregisterAxisSystemDataEvents();
                }

                IsDisposed = true;
            }
            catch (Exception e)
            {
                _logger.Error(e);
            }
            finally
            {
                Lock.ExitWriteLock();
            }
        }
        #endregion

        #region Event handling methods

        /// <summary>
        /// Empty hooks for derived classes; they are wired to the chart control's mouse events by
        /// RegisterChartControlEvents.
        /// </summary>
        protected virtual void OnChartMouseDown(object sender, MouseEventArgs e)
        {
        }

        protected virtual void OnChartMouseUp(object sender, MouseEventArgs e)
        {
        }

        protected virtual void OnChartMouseMove(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region Non-public methods

        protected abstract void Update();

        protected abstract void HandleColorChange();

        protected virtual void HandleLockChanged()
        {
        }

        /// <summary>
        /// Active is read after the handler is attached, so a state change that happens in between
        /// is still caught by the handler, which writes the same field.
        /// </summary>
        protected virtual void RegisterEvents()
        {
            RegisterDataCursorEvents();
            RegisterChartControlEvents();
            RegisterSeriesEvents();
            RegisterChartEvents();

            if (_axisSystemData != null)
            {
                RegisterAxisSystemDataEvents();
                _axisSystemDataActive = _axisSystemData.Active;
            }
        }

        protected virtual void HandleSeriesModified()
        {
        }

        /// <summary>
        /// Registers the axis system data event handlers.
        /// </summary>
        /// <remarks>
        /// You need to register the axis system event handlers not at the end of the constructor code of the cursor view.
        /// Because of missing events that would occur in between, because the cursor view also gets notified from within
        /// the axis system data constructor at a time the data cursor is constructed.
        /// </remarks>
        private void RegisterAxisSystemDataEvents()
        {
            _axisSystemData.ActiveStateChanged += OnAxisSystemDataActiveStateChanged;
        }

        private void UnregisterAxisSystemDataEvents()
        {
            _axisSystemData.ActiveStateChanged -= OnAxisSystemDataActiveStateChanged;
        }
        
        private void RegisterDataCursorEvents()
        {
            if (DataCursor == null)
            {
                return;
            }
            
            DataCursor.PositionChanged += OnDataCursorPositionChanged;
            DataCursor.SeriesChanged += OnDataCursorSeriesChanged;
            // This subscribes to the cursor's series at registration time;
            // OnDataCursorSeriesChanged moves the subscription when the cursor switches series.
            DataCursor.Series.ColorChanged += OnDataCursorSeriesColorChanged;
        }

        private void UnregisterDataCursorEvents()
        {
            if (DataCursor == null)
            {
                return;
            }
            
            DataCursor.PositionChanged -= OnDataCursorPositionChanged;
            DataCursor.SeriesChanged -= OnDataCursorSeriesChanged;
            DataCursor.Series.ColorChanged -= OnDataCursorSeriesColorChanged;
        }

        private void RegisterSeriesEvents()
        {
            if (Series == null)
            {
                return;
            }

            Series.SeriesModified += OnSeriesModified;
        }

        private void UnregisterSeriesEvents()
        {
            if (Series == null)
            {
                return;
            }

            Series.SeriesModified -= OnSeriesModified;
        }

        private void RegisterChartEvents()
        {
            if (Chart == null)
            {
                return;
            }

            Chart.AttachedToLayout += OnChartAttachedToLayout;
            Chart.DetachingFromLayout += OnChartDetachingFromLayout;
            Chart.DetachedFromLayout += OnChartDetachedFromLayout;
        }

        private void UnregisterChartEvents()
        {
            if (Chart == null)
            {
                return;
            }

            Chart.AttachedToLayout -= OnChartAttachedToLayout;
            Chart.DetachingFromLayout -= OnChartDetachingFromLayout;
            Chart.DetachedFromLayout -= OnChartDetachedFromLayout;
        }

        private void RegisterChartControlEvents()
        {
            // A chart without a control is skipped here; subscription happens later through
            // OnChartAttachedToLayout.
            if (Chart?.ChartControl == null)
            {
                return;
            }

            Chart.ChartControl.MouseDown += OnChartMouseDown;
            Chart.ChartControl.MouseUp += OnChartMouseUp;
            Chart.ChartControl.MouseMove += OnChartMouseMove;
        }

        private void UnregisterChartControlEvents()
        {
            if (Chart?.ChartControl == null)
            {
                return;
            }

            Chart.ChartControl.MouseDown -= OnChartMouseDown;
            Chart.ChartControl.MouseUp -= OnChartMouseUp;
            Chart.ChartControl.MouseMove -= OnChartMouseMove;
        }

        /// <summary>
        /// The series argument is ignored, and the hook is called without taking the lock.
        /// </summary>
        private void OnSeriesModified(IDataSeries series, EventArgs e)
        {
            HandleSeriesModified();
        }
        
        /// <summary>
        /// Calls Update directly when activated, so unlike RefreshView it does not check that the
        /// series is still in the cursor owner's list.
        /// </summary>
        private void OnAxisSystemDataActiveStateChanged(object sender, EventArgs e)
        {
            Lock.EnterUpgradeableReadLock();

            try
            {
                if (IsDisposed)
                {
                    return;
                }

                _axisSystemDataActive = _axisSystemData.Active;

                if (_axisSystemDataActive)
                {
                    Update();
                }
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }
        }

        private void OnDataCursorPositionChanged(object sender, EventArgs e)
        {
            Lock.EnterUpgradeableReadLock();

            try
            {
                if (IsDisposed)
                {
                    return;
                }

                // Position changes from any other cursor are ignored.
                if (!ReferenceEquals(sender, DataCursor))
                {
                    return;
                }

                // note: we need to call refresh instead of update here.
                // reason: the updated wrongly scaled values may cause the cursor pointer
                //         to be drawn beyond the chart view edge, which in turn causes
                //         problems and exceptions when calculatings in the cursor view.
                RefreshView();
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }
        }

        private void OnDataCursorSeriesChanged(object sender, EventArgs<IDataSeries> e)
        {
            Lock.EnterUpgradeableReadLock();

            try
            {
                if (IsDisposed)
                {
                    return;
                }

                // Moves the colour subscription from the series in the event data to the cursor's
                // current Series, then applies the colour and redraws.
                e.Data.ColorChanged -= OnDataCursorSeriesColorChanged;
                DataCursor.Series.ColorChanged += OnDataCursorSeriesColorChanged;

                HandleColorChange();
                RefreshView();
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }
        }

        private void OnDataCursorSeriesColorChanged(IDataSeries sender, EventArgs args)
        {
            Lock.EnterUpgradeableReadLock();

            try
            {
                if (IsDisposed)
                {
                    return;
                }

                HandleColorChange();
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Subscribed and unsubscribed with the other layout events, but does nothing.
        /// </summary>
        private static void OnChartDetachedFromLayout(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Mouse subscriptions are removed before the chart leaves the layout, and
        /// OnChartAttachedToLayout adds them again, so mouse input follows the chart's current
        /// control.
        /// </summary>
        private void OnChartDetachingFromLayout(object sender, EventArgs e)
        {
            Lock.EnterUpgradeableReadLock();

            try
            {
                if (IsDisposed)
                {
                    return;
                }

                UnregisterChartControlEvents();
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Re-subscribes to the chart control's mouse events; registration skips this step when the
        /// chart has no control.
        /// </summary>
        private void OnChartAttachedToLayout(object sender, EventArgs e)
        {
            Lock.EnterUpgradeableReadLock();

            try
            {
                if (IsDisposed)
                {
                    return;
                }

                RegisterChartControlEvents();
            }
            finally
            {
                Lock.ExitUpgradeableReadLock();
            }
        }

        #endregion
    }
}
