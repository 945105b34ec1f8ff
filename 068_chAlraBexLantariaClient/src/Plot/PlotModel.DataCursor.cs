#region using

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NotNullAttribute = JetBrains.Annotations.NotNullAttribute;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.SmartLoading;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

#endregion

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Represents a plot (graph) model with a list of series
    /// </summary>
    public abstract partial class PlotModel : SeriesDocumentModel, IDataCursorOwner
    {
        #region Static Fields and Constants

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(PlotModel));

        #endregion //Static Fields and Constants

        #region Delegates and Events

        /// <summary>
        /// Occurs when <see cref="DataCursor"/> is about to change.
        /// </summary>
        public event EventHandler<PlotModel, EventArgs> BeforeDataCursorChanged;

        /// <summary>
        /// Occurs when <see cref="DataCursor"/> has changed.
        /// </summary>
        public event EventHandler<PlotModel, EventArgs> DataCursorChanged;

        /// <summary>
        /// Occurs when <see cref="DataCursorType"/> has changed.
        /// </summary>
        public event EventHandler<PlotModel, EventArgs> DataCursorTypeChanged;

        #endregion //Delegates and Events

        #region Event Invocation

        /// <summary>
        /// Notifies the <see cref="AxisSystemManager.AllSingleAxisSystemElementsRemoved"/> event.
        /// </summary>
        private void NotifyAllOverlaidAxisSystemElementsRemoved(YAxisMode yAxisMode)
        {
            switch (yAxisMode)
            {
                case YAxisMode.Single:
                    AllOverlaidSingleAxisSystemElementsRemoved?.Invoke(this, EventArgs.Empty);
                    break;

                case YAxisMode.GroupedByPhysicalQuantity:
                    AllOverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved?.Invoke(this, EventArgs.Empty);
                    break;

                case YAxisMode.OnePerCurve:
                    AllOverlaidOnePerCurveAxisSystemElementsRemoved?.Invoke(this, EventArgs.Empty);
                    break;

                default:
                    throw new NotSupportedException($"Y Axis mode {yAxisMode} not supported");
            }
        }

        /// <summary>
        /// Notifies the <see cref="AxisSystemManager.AllSeparateAxisSystemElementsRemoved"/> event.
        /// </summary>
        private void NotifyAllSeparatedAxisSystemElementsRemoved(YAxisMode yAxisMode)
        {
            switch (yAxisMode)
            {
                case YAxisMode.Single:
                    AllSeparatedSingleAxisSystemElementsRemoved?.Invoke(this, EventArgs.Empty);
                    break;

                case YAxisMode.GroupedByPhysicalQuantity:
                    AllSeparatedGroupedByPhysicalQuantityAxisSystemElementsRemoved?.Invoke(this, EventArgs.Empty);
                    break;

                case YAxisMode.OnePerCurve:
                    AllSeparatedOnePerCurveAxisSystemElementsRemoved?.Invoke(this, EventArgs.Empty);
                    break;

                default:
                    throw new NotSupportedException($"Y Axis mode {yAxisMode} not supported");
            }
        }

        /// <summary>
        /// Notifies the <see cref="ModelBase.BeforeDisplayModeChanged"/> event.
        /// </summary>
        private void NotifyBeforeDisplayModeChanged()
        {
            BeforeDisplayModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the <see cref="ModelBase.DisplayModeChanged"/> event.
        /// </summary>
        private void NotifyDisplayModeChanged()
        {
            DisplayModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the <see cref="Axis.YAxisModeChanging"/> event.
        /// </summary>
        private void NotifyBeforeYAxisModeChanged()
        {
            BeforeYAxisModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the <see cref="Axis.YAxisModeChanged"/> event.
        /// </summary>
        private void NotifyYAxisModeChanged()
        {
            YAxisModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the <see cref="SeriesDocumentModel.ZoomModeChanged"/> event.
        /// </summary>
        private void NotifyZoomModeChanged()
        {
            ZoomModeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the <see cref="SeriesDocumentModel.AxisViewRangeChanged"/> event.
        /// </summary>
        private void NotifyAxisViewRangeChanged(ZoomSyncEventArgs zoomSyncEventArgs)
        {
            HandleAxisViewRangeChanged(zoomSyncEventArgs);
            AxisViewRangeChanged?.Invoke(this, zoomSyncEventArgs);
        }

        /// <summary>
        /// Notifies the <see cref="SeriesDocumentModel.ZoomSyncPlotGroupNameChanged"/> event for all children axes.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "Considered readable")]
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "Catching all exceptions expected here")]
        private void HandleZoomSynchronizationPlotGroupNameChanged()
        {
            foreach (Axis axis in GetAxes(YAxisMode))
            {
                NotifyZoomSynchronizationPlotGroupNameChanged(axis);
            }

            NotifyPlotViewRangeChanged();
        }

        /// <summary>
        /// Notifies the <see cref="SeriesDocumentModel.ZoomSyncPlotGroupNameChanged"/> event for the given axis.
        /// </summary>
        private void NotifyZoomSynchronizationPlotGroupNameChanged([NotNull] Axis axis)
        {
            ZoomSynchronizationPlotGroupNameChanged?.Invoke(this, axis.GetZoomSyncInfo(true));
        }

        /// <summary>
        /// Called when [axis view range changed].
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="zoomSyncEventArgs">The event args.</param>
        private void OnAxisViewRangeChanged([NotNull] Axis axis, ZoomSyncEventArgs zoomSyncEventArgs)
        {
            NotifyAxisViewRangeChanged(zoomSyncEventArgs);
        }

        /// <summary>
        /// Called when [axis view range reset].
        /// </summary>
        /// <param name="axis">The axis.</param>
        /// <param name="eventArgs">The event args.</param>
        private void OnAxisViewRangeReset(Axis axis, EventArgs eventArgs)
        {
            HandlePlotViewRangeChanged(true);
        }

        /// <summary>
        /// Called when the overlaid mode <see cref="OverlaidModeProperties.OverlaidRowsPerPageChanged"/> event is raised.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void OnOverlaidModePropertiesRowsPerPageChanged([CanBeNull] object sender, [NotNull] EventArgs e)
        {
            HandleOverlaidModePropertiesRowsPerPageChanged();

            NotifyModelChanged();
        }

        /// <summary>
        /// Called when the overlaid mode <see cref="OverlaidModeProperties.OverlaidOverlaidModePropertiesColumnCountChanged"/> event is raised.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void OnOverlaidModePropertiesColumnCountChanged([CanBeNull] object sender, [NotNull] EventArgs e)
        {
            HandleOverlaidModePropertiesColumnCountChanged();

            NotifyModelChanged();
        }

        /// <summary>
        /// Called when the separated mode <see cref="SeparatedModeProperties.SeparatedModePropertiesChanged"/> event is raised.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void OnSeparatedModePropertiesChanged([CanBeNull] object sender, [NotNull] EventArgs e)
        {
            NotifyModelChanged();
        }

        /// <summary>
        /// Called when the separated mode <see cref="ModeProperties.ModeChanging"/> event is raised.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void OnModePropertiesChanging([CanBeNull] object sender, [NotNull] EventArgs e)
        {
            NotifyModelChanging();
        }

        #endregion //Event Invocation

        #region DataCursor Accessors

        /// <summary>
        /// Gets the data cursor.
        /// </summary>
        public DataCursor.DataCursor DataCursor
        {
            get
            {
                DataCursorLock.EnterReadLock();
                try
                {
                    return _dataCursor;
                }
                finally
                {
                    DataCursorLock.ExitReadLock();
                }
            }
            protected set
            {
                DataCursorLock.EnterWriteLock();
                try
                {
                    _dataCursor = value;
                }
                finally
                {
                    DataCursorLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Regroups the common code to check if a cursor is wrappable.
        /// </summary>
        public virtual bool IsDataCursorWrappable => false;

        /// <summary>
        /// Gets the type of the data cursor.
        /// </summary>
        public DataCursorType DataCursorType
        {
            get
            {
                return _dataCursorType;
            }
            set
            {
                if (object.Equals(value, _dataCursorType))
                {
                    return;
                }

                SetDataCursorType(value);
                NotifyDataCursorTypeChanged();
            }
        }

        #endregion //DataCursor Accessors

        #region IDataCursorOwner Members

        /// <summary>
        /// Gets the axis system data.
        /// </summary>
        /// <value>
        /// The axis system data.
        /// </value>
        IEnumerable<AxisSystemData> IDataCursorOwner.AxisSystemData =>
            ActiveAxisSystemElements.SelectMany(e => e.AxisSystems).SelectMany(a => a.AxisSystemDataList).ToArray();

        #endregion //IDataCursorOwner Members

        #region Virtual Properties

        /// <summary>
        /// Gets a value indicating whether this instance supports data cursor smart loading.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance supports data cursor smart loading; otherwise, <c>false</c>.
        /// </value>
        protected virtual bool SupportDataCursorSmartLoading => false;

        #endregion //Virtual Properties

        #region Virtual Methods

        /// <summary>
        /// Sets the type of the data cursor.
        /// </summary>
        /// <param name="dataCursorType">Type of the data cursor.</param>
        protected virtual void SetDataCursorType(DataCursorType dataCursorType)
        {
            if (!SupportedDataCursorTypes.Contains(dataCursorType))
            {
                throw new InvalidOperationException($"Data cursor type {dataCursorType} not supported");
            }

            _dataCursorType = dataCursorType;
        }

        /// <summary>
        /// Resets the last cursor values.
        /// </summary>
        public override void ResetLastCursorValue()
        {
            base.ResetLastCursorValue();

            // To refresh the data cursor
            _lastDataCursorSyncEventArgs = null;
        }

        /// <summary>
        /// Handles the sync cursor position changed.
        /// </summary>
        /// <param name="cursorSyncEventArgs">The <see cref="CursorSyncEventArgs"/> instance containing the event data.</param>
        public override void HandleSyncCursorPositionChanged(CursorSyncEventArgs cursorSyncEventArgs)
        {
            base.HandleSyncCursorPositionChanged(cursorSyncEventArgs);

            DataCursor?.HandleSyncCursorPositionChanged(cursorSyncEventArgs, IsLiveData);
        }

        /// <summary>
        /// Gets the previous series.
        /// </summary>
        /// <param name="currentSeries">The current series.</param>
        /// <returns>The series</returns>
        public IDataSeries GetPreviousSeries([CanBeNull] IDataSeries currentSeries)
        {
            List<IDataSeries> series = GetDisplayedSeries();
            if (!series.Any())
            {
                return null;
            }

            int currentCurveSeriesIndex = series.IndexOf(currentSeries);
            if (currentCurveSeriesIndex > -1)
            {
                // Select the previous series
                return (currentCurveSeriesIndex == 0)
                    ? series[series.Count - 1]
                    : series[currentCurveSeriesIndex - 1];
            }
            else
            {
                return series[0];
            }
        }

        /// <summary>
        /// Gets the next series.
        /// </summary>
        /// <param name="currentSeries">The current series.</param>
        /// <returns>The series</returns>
        public IDataSeries GetNextSeries([CanBeNull] IDataSeries currentSeries)
        {
            List<IDataSeries> series = GetDisplayedSeries();
            if (!series.Any())
            {
                return null;
            }

            int currentCurveSeriesIndex = series.IndexOf(currentSeries);
            if (currentCurveSeriesIndex > -1)
            {
                return (currentCurveSeriesIndex >= series.Count - 1)
                    ? series[0]
                    : series[currentCurveSeriesIndex + 1];
            }
            else
            {
                return series[0];
            }
        }

        /// <summary>
        /// Returns the value manually added to the sensor value
        /// </summary>
        /// <param name="dimension">Dimension</param>
        /// <returns>The value to add</returns>
        public virtual float GetValueOffset([CanBeNull] ISeriesDimensionFloat dimension)
        {
            return 0.0F;
        }

        /// <summary>
        /// Handles the cursor synchronization plot group name changed.
        /// </summary>
        protected override void HandleCursorSynchronizationPlotGroupNameChanged()
        {
            base.HandleCursorSynchronizationPlotGroupNameChanged();

            if (DataCursor != null)
            {
                CursorSyncEventArgs cursorSyncEventArgs = DataCursor.GetCursorSyncInfo(true, false);
                NotifyCursorSynchronizationPlotGroupNameChanged(cursorSyncEventArgs);
            }
        }

        /// <summary>
        /// Removes the data cursor.
        /// </summary>
        protected void RemoveDataCursor()
        {
            DataCursorLock.EnterUpgradeableReadLock();
            try
            {
                if (_dataCursor == null)
                {
                    return;
                }

                NotifyBeforeDataCursorChanged();

                HandleBeforeDataCursorChanged();

                // Remove data cursor
                DataCursorLock.EnterWriteLock();
                try
                {
                    _dataCursor.Dispose();
                    _dataCursor = null;
                }
                finally
                {
                    DataCursorLock.ExitWriteLock();
                }
            }
            finally
            {
                DataCursorLock.ExitUpgradeableReadLock();
            }

            HandleDataCursorChanged();

            NotifyDataCursorChanged();
        }

        /// <summary>
        /// Handles the <see cref="DataCursor"/> changes which occurs before the current <see cref="DataCursor"/> is updated or disposed.
        /// </summary>
        protected void HandleBeforeDataCursorChanged()
        {
            _overlaidAxisSystemManager?.HandleBeforeDataCursorChanged();
            _separatedAxisSystemManager?.HandleBeforeDataCursorChanged();

            // Unregister the events
            UnregisterDataCursorEvents();
        }

        /// <summary>
        /// Handles the <see cref="DataCursor"/> changes which occurs after the current <see cref="DataCursor"/> has been updated or disposed.
        /// </summary>
        protected void HandleDataCursorChanged()
        {
            _overlaidAxisSystemManager?.HandleDataCursorChanged();
            _separatedAxisSystemManager?.HandleDataCursorChanged();

            // Update the smart loading only if the current curve support it
            CursorSyncEventArgs cursorSyncEventArgs = DataCursor?.GetCursorSyncInfo(false, false);
            if (cursorSyncEventArgs != null)
            {
                HandleDataCursorSmartLoaderConstraintsChanged(cursorSyncEventArgs, false);
            }

            // Register the events
            RegisterDataCursorEvents();
        }

        /// <summary>
        /// Notifies the <see cref="DataCursorChanged"/> event.
        /// </summary>
        protected virtual void NotifyDataCursorChanged()
        {
            DataCursorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Notifies the <see cref="BeforeDataCursorChanged"/> event.
        /// </summary>
        protected virtual void NotifyBeforeDataCursorChanged()
        {
            BeforeDataCursorChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles the cursor smart loader change.
        /// </summary>
        protected override void HandleCursorSmartLoaderConstraintsChanged()
        {
            base.HandleCursorSmartLoaderConstraintsChanged();

            if (DataCursor == null)
            {
                _lastDataCursorSyncEventArgs = null;
                return;
            }

            // Update the smart loading only if the current curve support it
            CursorSyncEventArgs cursorSyncEventArgs = DataCursor.GetCursorSyncInfo(false, false);
            if (cursorSyncEventArgs != null)
            {
                HandleDataCursorSmartLoaderConstraintsChanged(cursorSyncEventArgs, true);
            }
        }

        #endregion //Protected Methods

        #region Private Methods

        /// <summary>
        /// Initializes the data cursor smart loading settings.
        /// </summary>
        private void InitializeDataCursorSmartLoadingSettings()
        {
            // DataCursor
            if (DataCategory == DataCategory.SinglePoint)
            {
                _countOfItemsToLoadForSelectedCurve = DATA_CURSOR_SMART_LOADING_NB_VARIABLES_ITEMS_TO_LOAD_FOR_SELECTED_CURVE;
                _countOfItemsToLoadAfterForUnselectedCurve = DATA_CURSOR_SMART_LOADING_NB_VARIABLES_ITEMS_TO_LOAD_FOR_UNSELECTED_CURVE;
                _nbItemsInNoUpdateRange = DATA_CURSOR_SMART_LOADING_NB_VARIABLES_ITEMS_IN_NO_UPDATE_RANGE;
            }
            else
            {
                _countOfItemsToLoadForSelectedCurve = DATA_CURSOR_SMART_LOADING_NB_OTHER_ITEMS_TO_LOAD_FOR_SELECTED_CURVE;
                _countOfItemsToLoadAfterForUnselectedCurve = 5;
                _nbItemsInNoUpdateRange = 5;
            }
        }

        /// <summary>
        /// Notifies the <see cref="DataCursorTypeChanged"/> event.
        /// </summary>
        private void NotifyDataCursorTypeChanged()
        {
            DataCursorTypeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Checks the validity of the given data series for the <see cref="DataCursor"/>
        /// </summary>
        private void CheckDataCursorSeries(bool propagateSync, bool useCursorSmartLoader)
        {
            DataCursorLock.EnterReadLock();
            DataCursor.DataCursor dataCursor;
            try
            {
                dataCursor = _dataCursor;
            }
            finally
            {
                DataCursorLock.ExitReadLock();
            }

            // Cache displayed series
            List<IDataSeries> displayedSeries = GetDisplayedSeries();

            // Check if selection is still valid
            if (dataCursor == null || !dataCursor.CheckRangeValidity())
            {
                if (!object.Equals(_dataCursorType, DataCursorType.NoDataCursor) &&
                    displayedSeries.Any())
                {
                    SetDataCursorType(_dataCursorType);
                }
            }

            DataCursorLock.EnterUpgradeableReadLock();
            try
            {
                if (_dataCursor == null)
                {
                    // There is no curve selected
                    return;
                }

                if (!displayedSeries.Any())
                {
                    // No series available, so remove the data cursor
                    RemoveDataCursor();
                    return;
                }

                if (_dataCursor.Series != null && displayedSeries.Contains(_dataCursor.Series))
                {
                    // Series are still displayed
                    return;
                }

                _dataCursor.CheckSeries(propagateSync, useCursorSmartLoader);
            }
            finally
            {
                DataCursorLock.ExitUpgradeableReadLock();
            }
        }

        /// <summary>
        /// Gets the displayed series.
        /// </summary>
        /// <returns>The displayed series</returns>
        [NotNull]
        private List<IDataSeries> GetDisplayedSeries()
        {
            return DataCursorSeries.Where(CanShowDataCursorForSeries).ToList();
        }

        /// <summary>
        /// Registers the data cursor events.
        /// </summary>
        private void RegisterDataCursorEvents()
        {
            if (DataCursor != null)
            {
                DataCursor.PositionChanged += OnDataCursorPositionChanged;
                DataCursor.CursorSmartLoaderConstraintsChanged += OnDataCursorPositionChanged;
                DataCursor.SeriesChanged += OnDataCursorSeriesChanged;
            }
        }

        /// <summary>
        /// Unregisters the data cursor events.
        /// </summary>
        private void UnregisterDataCursorEvents()
        {
            if (DataCursor != null)
            {
                DataCursor.PositionChanged -= OnDataCursorPositionChanged;
                DataCursor.CursorSmartLoaderConstraintsChanged -= OnDataCursorPositionChanged;
                DataCursor.SeriesChanged -= OnDataCursorSeriesChanged;
            }
        }

        /// <summary>
        /// Called when the cursor position has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="cursorSyncEventArgs">The event args.</param>
        private void OnDataCursorPositionChanged([CanBeNull] object sender, [CanBeNull] CursorSyncEventArgs cursorSyncEventArgs)
        {
            if (cursorSyncEventArgs != null && cursorSyncEventArgs.UseCursorSmartLoader)
            {
                // Update the smart loader
                HandleDataCursorSmartLoaderConstraintsChanged(cursorSyncEventArgs, false);
            }

            NotifyDataCursorPositionChanged(cursorSyncEventArgs);
        }

        /// <summary>
        /// Called when the <see cref="DataCursor.Series"/> has changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="EventArgs{IDataSeries}"/> instance containing the event data.</param>
        private void OnDataCursorSeriesChanged([CanBeNull] object sender, [NotNull] EventArgs<IDataSeries, bool> eventArgs)
        {
            // Update the smart loading only if the current curve support it
            CursorSyncEventArgs cursorSyncEventArgs = DataCursor?.GetCursorSyncInfo(eventArgs.Data2, false);
            if (cursorSyncEventArgs != null)
            {
                HandleDataCursorSmartLoaderConstraintsChanged(cursorSyncEventArgs, false);
            }

            NotifyDataCursorSeriesChanged(cursorSyncEventArgs);
        }

        /// <summary>
        /// Handles the data cursor smart loader constraints change.
        /// </summary>
        /// <param name="cursorSyncEventArgs">The <see cref="CursorSyncEventArgs"/> instance containing the event data.</param>
        /// <param name="forceUpdate">if set to <c>true</c>, forces the <see cref="SmartLoader.SmartFiltersChanged"/> event raising.</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502", Justification = "Considered readable")]
        [SuppressMessage("Microsoft.Design", "CA1031", Justification = "Catching all exceptions expected here")]
        private void HandleDataCursorSmartLoaderConstraintsChanged(CursorSyncEventArgs cursorSyncEventArgs, bool forceUpdate)
        {
            DataCursor.DataCursor dataCursor = DataCursor;
            if (dataCursor == null)
            {
                return;
            }

            if (!SupportDataCursorSmartLoading)
            {
                return;
            }

            // If one of the following condition is not met, the event will 
            // not be raised
            if (forceUpdate)
            {
                // This is an explicit call
                // The event will be raised anyway
            }
            else if (_lastDataCursorSyncEventArgs == null)
            {
                // No cursor value, so it is the first update
                // The event will be raised
            }
            else if (dataCursor.ShouldUpdateDataCursorSmartLoaderConstraints(
                _lastDataCursorSyncEventArgs, _nbItemsInNoUpdateRange))
            {
                // The cursor value is outside of the range of the last cursor value
            }
            else
            {
                // The cursor postion is near the last cursor value
                // The event will not be raised
                return;
            }

            _lastDataCursorSyncEventArgs = cursorSyncEventArgs;

            // Create the filter constraints on the displayed time range
            List<IDataFilterConstraint> absoluteTimestampConstraints = new List<IDataFilterConstraint>();
            IEnumerable<TimeRange> seriesTimeRanges = Series
                .OfType<IDataSeries>()
                .Select(s => s.TimeRange).Where(tr => tr != null && tr.IsValidOrEmpty);
            if (seriesTimeRanges.Any())
            {
                DateTime viewStart = seriesTimeRanges.Select(t => t.Min).Min();
                DateTime viewEnd = seriesTimeRanges.Select(t => t.Max).Max();
                absoluteTimestampConstraints.Add(new AbsoluteTimeConstraint(new[] {new TimeRange(viewStart, viewEnd)}));
            }

            // Create the filter constraints
            Dictionary<Guid, ICollection<IDataFilterConstraint>> filtersByEntityId = new Dictionary<Guid, ICollection<IDataFilterConstraint>>();

            IDataEntitySeriesDataIdentifier entityDataIdentifier = dataCursor.Series?.DataIdentifier as IDataEntitySeriesDataIdentifier;
            if (entityDataIdentifier != null)
            {
                IEnumerable<Guid> smartLoaderEntityIds = entityDataIdentifier.Ids;

                List<IDataFilterConstraint> dataBeforeConstraints = new List<IDataFilterConstraint>();
                List<IDataFilterConstraint> dataAfterConstraints = new List<IDataFilterConstraint>();

                foreach (DateTime timestamp in cursorSyncEventArgs.Timestamps)
                {
                    dataBeforeConstraints.Add(new NearTimestampConstraint(timestamp,
                        _countOfItemsToLoadForSelectedCurve, _countOfItemsToLoadForSelectedCurve));
                    dataAfterConstraints.Add(new NearTimestampConstraint(timestamp,
                        _countOfItemsToLoadAfterForUnselectedCurve, _countOfItemsToLoadAfterForUnselectedCurve));
                }

                foreach (Guid entityId in Series.Select(s => s.DataIdentifier)
                    .OfType<IDataEntitySeriesDataIdentifier>().SelectMany(di => di.Ids).Distinct())
                {
                    filtersByEntityId.Add(entityId,
                        smartLoaderEntityIds.Contains(entityId) ? dataBeforeConstraints : dataAfterConstraints);
                }
            }

            NotifySmartLoadingFilterChanged(CursorSmartLoader.Instance, absoluteTimestampConstraints, filtersByEntityId);
        }

        #endregion //Private Methods
    }
}
