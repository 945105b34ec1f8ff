using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract class StandardPlotLegendItem : PlotLegendItem
    {
        /// <summary>
        /// Built once from the series id in the constructor, so the identifier stays the same for
        /// the whole life of the item.
        /// </summary>
        private readonly StandardPlotLegendItemIdentifier m_identifier;

        /// <summary>
        /// Gets the series for this plot legend item
        /// </summary>
        protected internal IDataSeries Series { get; }

        /// <summary>
        /// Gets the identifier for the plot legend item
        /// </summary>
        public override IPlotLegendItemIdentifier Identifier
        {
            get { return m_identifier; }
        }

        /// <summary>
        /// Gets the list of series for the plot legend item
        /// </summary>
        public override IEnumerable<IDataSeries> SeriesList
        {
            // An item of this type always wraps exactly one series; AddSeries and RemoveSeries
            // throw to keep it that way.
            get { return new[] { Series }; }
        }

        /// <summary>
        /// Gets or sets the rank the legend item
        /// </summary>
        public override int Rank
        {
            get { return Series.Rank; }
            set
            {
                // Equal values are ignored so that setting the same rank again does not write to
                // the series.
                if (Series.Rank == value)
                {
                    return;
                }

                Series.Rank = value;
            }
        }

        /// <summary>
        /// Gets or sets the visible rank of the plot legend item
        /// </summary>
        public override int VisibleRank
        {
            get { return Series.VisibleRank; }
            set
            {
                // Equal values are ignored so that setting the same visible rank again does not
                // write to the series.
                if (Series.VisibleRank == value)
                {
                    return;
                }

                Series.VisibleRank = value;
            }
        }

        /// <summary>
        /// Gets the name of the plot legend item
        /// </summary>
        public override string Name
        {
            // Only the part of the hierarchical name that is specific to this series is shown, as
            // the plot's name manager determines it.
            get { return PlotLegend.Plot.PlotViewModel.HierarchicalNameManager.GetNameSpecificPart(Series.HierarchicalNamedNode); }
        }

        /// <summary>
        /// Gets or sets the color that is used for this legend item
        /// </summary>
        public override Color Color
        {
            get { return Series.Color; }
            set { Series.Color = value; }
        }

        /// <summary>
        /// Gets a value indicating if changes of the color is supported
        /// </summary>
        public override bool IsColorChangeSupported
        {
            get { return Series.IsColorChangeSupported; }
        }

        /// <summary>
        /// Creates an instance of <see cref="StandardPlotLegendItem"/>
        /// </summary>
        /// <param name="plotLegend">the plot legend</param>
        /// <param name="series">instance of <see cref="IDataSeries"/></param>
        /// <exception cref="ArgumentNullException">if the plot legend or the series are null</exception>
        protected StandardPlotLegendItem(PlotLegend plotLegend, IDataSeries series) 
            : base(plotLegend)
        {
            // The series is checked here because the registration below and every property
            // dereference it.
            if (series is null) { throw new ArgumentNullException(nameof(series)); }

            Series = series;
            m_identifier = new StandardPlotLegendItemIdentifier(Series.Id);

            // Every handler registered here must have a matching removal in
            // UnregisterSeriesEvents, or the series keeps this disposed item reachable and keeps
            // calling it.
            RegisterSeriesEvents();
        }

        /// <summary>
        /// Adds the specified series to the current series list. This method is not supported!
        /// </summary>
        /// <param name="series">instance of <see cref="IDataSeries"/></param>
        public override void AddSeries(IDataSeries series)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Remove the specified series from the current series list. This method is not supported!
        /// </summary>
        /// <param name="series">instance of <see cref="IDataSeries"/></param>
        public override void RemoveSeries(IDataSeries series)
        {
            throw new NotSupportedException();
        }

        public override string ToString()
        {
            return Name;
        }

        public override void Dispose()
        {
            // Dispose can run after a failed construction in which Series was never set, so
            // unregistering is skipped in that case.
            if (Series is not null)
            {
                UnregisterSeriesEvents();
            }

            base.Dispose();
        }

        /// <summary>
        /// Gets the state of this legen item
        /// </summary>
        /// <returns>List of states and if they are active</returns>
        protected override IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetState()
        {
            return GetState(Series);
        }

        protected override string GetProbeLocation()
        {
            return GetProbeLocation(Series);
        }

        /// <summary>
        /// Retrieves the slow roll info of the current series
        /// </summary>
        protected override string GetSlowRoll()
        {
            return GetSlowRoll(Series);
        }

        /// <summary>
        /// Gets the rotation speed of the current series
        /// </summary>
        protected override string GetRotationSpeed(Unit unit)
        {
            // The speed is read at the index supplied by the derived class, so the speed shown
            // matches the point whose value is shown.
            return GetRotationSpeed(PlotLegend.Plot.PlotViewModel.PlotModel, Series, unit, GetCurrentSpeedIndex());
        }

        /// <summary>
        /// Gets the quality of the current series
        /// </summary>
        protected override LantariaQuality GetQuality()
        {
            return GetQuality(Series);
        }

        protected override IEnumerable<string> GetQualityErrors()
        {
            return GetQualityErrors(Series);
        }

        protected override IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetGlobalStates()
        {
            var selectionRange = PlotLegend.Plot.PlotViewModel.GlobalTimeRange;
            // With no global selection, an empty state list is returned instead of querying the
            // series.
            if (selectionRange is null)
            {
                IEnumerable<KeyValuePair<ILantariaStateItem, bool>> selectionStatesEmpty = Array.Empty<KeyValuePair<ILantariaStateItem, bool>>();
                return selectionStatesEmpty;
            }

            // Both ends of the selection are converted to universal time before the machine states
            // for that interval are queried.
            IEnumerable<KeyValuePair<ILantariaStateItem, bool>> selectionStates = Series.GetMachineUnitStates(TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(selectionRange.Min),
                TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(selectionRange.Max), true);
            return selectionStates;
        }

        #region Register/Unregister series events

        /// <summary>
        /// Registers the current legend item to series events
        /// </summary>
        private void RegisterSeriesEvents()
        {
            Series.SeriesModified += OnSeriesModified;
            // A visibility change is handled like a data change because the displayed values have
            // to be refreshed as well.
            Series.VisibleStateChanged += OnSeriesModified;
            Series.SelectedStateChanged += OnSeriesSelectedStateChanged;

            // Only float dimensions raise unit, rectifier, angle convention and decimal place
            // events; the set is read again at unregister time, so dimensions added in between are
            // not unsubscribed.
            var floatDimensions = Series.Dimensions.OfType<ISeriesDimensionFloat>();
            foreach (var dimension in floatDimensions)
            {
                dimension.UnitChanged += OnSeriesDimensionChanged;
                dimension.RectifierChanged += OnSeriesDimensionChanged;
                dimension.AngleConventionChanged += OnSeriesDimensionChanged;
                dimension.DecimalPlacesChanged += OnSeriesDimensionChanged;
            }
        }

        /// <summary>
        /// Unregisters the current legend item from series events
        /// </summary>
        private void UnregisterSeriesEvents()
        {
            Series.SeriesModified -= OnSeriesModified;
            Series.VisibleStateChanged -= OnSeriesModified;
            Series.SelectedStateChanged -= OnSeriesSelectedStateChanged;

            var floatDimensions = Series.Dimensions.OfType<ISeriesDimensionFloat>();
            foreach (var dimension in floatDimensions)
            {
                dimension.UnitChanged -= OnSeriesDimensionChanged;
                dimension.RectifierChanged -= OnSeriesDimensionChanged;
                dimension.AngleConventionChanged -= OnSeriesDimensionChanged;
                dimension.DecimalPlacesChanged -= OnSeriesDimensionChanged;
            }
        }

        #endregion

        #region Handle series events

        /// <summary>
        /// Cache all displayed values of this legend item and notify all property changes
        /// </summary>
        /// <param name="series">series which has been updated</param>
        /// <param name="e">event arguments</param>
        private void OnSeriesModified(IDataSeries series, EventArgs e)
        {
            NotifyAllPropertiesChanged();
        }

        private void OnSeriesSelectedStateChanged(IDataSeries sender, EventArgs args)
        {
            // A selection change only notifies the selected state and does not recompute the
            // cached values.
            NotifySelectedStateChanged();
        }

        private void OnSeriesDimensionChanged(object sender, EventArgs eventArgs)
        {
            NotifyAllPropertiesChanged();
        }

        #endregion
    }
}
