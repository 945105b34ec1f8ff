/*
 * Keeps a properties pane in step with the value axis items of one selected data series. It copies
 * item settings into the pane's series, physical-quantity and value-range sub-panes, and writes
 * user edits back into those items. SelectedSeries drives the flow: a valid change runs UpdateGui,
 * which fills the sub-panes, and then raises SelectedSeriesChanged. Each fill step detaches its
 * sub-pane handlers before writing and reattaches them after, so the writes are not echoed into
 * the items and handlers are not attached twice. Handlers edit only the selected series' items,
 * while ApplyChanges commits every item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <seealso cref="Lantaria.Client.Plot.AxisPaneControllerBase" />
    public abstract class PerCurveAxisPaneControllerBase : AxisPaneControllerBase, IPerCurveAxisPaneController, IAxisPaneController, IPlotPropertiesController, IDisposable
    {
        #region Constants and Fields

        /// <summary>
        /// This is non-null from the constructor on, but its sub-panes may still be null until
        /// UpdateGui creates them.
        /// </summary>
        private readonly PlotPropertiesAxisPane m_pane;

        private readonly PhysicalQuantity m_physicalQuantity;

        /// <summary>
        /// The constructor takes its own copy of the items; Add, Remove and Clear change only this
        /// list, and GetAxisPropertiesItems hands out this same instance.
        /// </summary>
        protected readonly System.Collections.Generic.List<ValueAxisPropertiesItem> m_axisPropertiesItems;

        /// <summary>
        /// It is protected so a derived constructor can set the first selection without the
        /// validating setter, and it may be null when no series is available.
        /// </summary>
        protected ch.AlraBex.Lantaria.Client.Series.IDataSeries m_selectedSeries;

        #endregion

        #region Events

        public event System.EventHandler<EventArgs<ch.AlraBex.Lantaria.Client.Series.IDataSeries>> SelectedSeriesChanged;

        #endregion

        #region Properties

        public abstract System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Client.Series.IDataSeries> AvailableSeries { get; }

        /// <summary>
        /// This is re-evaluated on each enumeration, so it follows the current selection and list;
        /// one series can map to several items, e.g. two items both listing Id 7 are both returned
        /// while series 7 is selected.
        /// </summary>
        protected virtual System.Collections.Generic.IEnumerable<ValueAxisPropertiesItem> SelectedValueAxisPropertiesItems
        {
            get
            {
                if (!(m_selectedSeries is null))
                {
                    return System.Linq.Enumerable.Where<ValueAxisPropertiesItem>(m_axisPropertiesItems, i => i.SeriesIds.Contains(m_selectedSeries.Id));
                }

                // With no selection the sequence is empty, which makes UpdateGui return early.
                return System.Linq.Enumerable.Empty<ValueAxisPropertiesItem>();
            }
        }

        /// <summary>
        /// Gets or sets the selected series.
        /// </summary>
        /// <value>The selected series.</value>
        public ch.AlraBex.Lantaria.Client.Series.IDataSeries SelectedSeries
        {
            get { return m_selectedSeries; }

            set
            {
                // Membership uses default equality over AvailableSeries, so a series whose Id is
                // in no item's SeriesIds is rejected with ArgumentException.
                if (!System.Linq.Enumerable.Contains(AvailableSeries, value))
                {
                    throw new ArgumentException(global::StringTable.Get(15781));
                }

                if (object.Equals(m_selectedSeries, value))
                {
                    return;
                }

                // While the pane reports input errors the selection is kept: the series selector
                // is set back to the current series, and neither UpdateGui nor the event runs.
                if (CheckErrors())
                {
                    m_pane.SeriesPane.Series = m_selectedSeries;
                    return;
                }

                // The field is set first, then the pane is filled, then listeners are told, so
                // they see a pane that already shows the new series.
                m_selectedSeries = value;
                UpdateGui();
                NotifySelectedSeriesChanged(value);
            }
        }

        #endregion
        protected PerCurveAxisPaneControllerBase(PlotPropertiesController plotPropertiesController, Plot plot, PlotPropertiesAxisPane pane, IEnumerable<ValueAxisPropertiesItem> axisPropertiesItems, PhysicalQuantity physicalQuantity)
            : base(plotPropertiesController, plot)
        {
            // Only the pane is checked; physicalQuantity is stored as given.
            if (pane == null)
            {
                throw new ArgumentNullException(global::StringTable.Get(12814));
            }

            m_pane = pane;
            m_physicalQuantity = physicalQuantity;

            // ToList copies the sequence, so later changes to the caller's collection do not reach
            // this list, and a null sequence throws ArgumentNullException here.
            m_axisPropertiesItems = axisPropertiesItems.ToList();
        }
        #region Public Methods and Operators

        public override void ApplyChanges()
        {
            // Every item held is applied, not only those of the selected series, so edits made for
            // several series one after another are all committed.
            foreach (ValueAxisPropertiesItem axisPropertiesItem in m_axisPropertiesItems)
            {
                axisPropertiesItem.ApplyProperties();
            }
        }

        public override void UpdateGui()
        {
            // Nothing is filled when no item holds the selected series; the steps below rely on
            // this, since SetValueRangePane calls First() on the same sequence.
            if (!System.Linq.Enumerable.Any<ValueAxisPropertiesItem>(SelectedValueAxisPropertiesItems))
            {
                return;
            }

            m_pane.PhysicalQuantity = m_physicalQuantity;

            // Order matters: SetQuantityPane creates PhysicalQuantityPane, which
            // SetValueAxisProperties then writes to without a null check.
            SetSeriesPane();
            SetQuantityPane();
            SetValueRangePane();
            SetValueAxisProperties();
        }
        #endregion

        #region Methods

        public override bool CheckErrors()
        {
            return m_pane.CheckErrors();
        }

        public override void SetFocusToFirstFieldWithError()
        {
            m_pane.SetFocusToFirstFieldWithError();
        }

        /// <summary>
        /// Only ValueAxisPropertiesItem instances are accepted, and duplicates are not checked, so
        /// adding the same item twice lists it twice.
        /// </summary>
        public override void AddAxisPropertiesItem(AxisPropertiesItem axisPropertiesItem)
        {
            if (!(axisPropertiesItem is ValueAxisPropertiesItem))
            {
                throw new ArgumentException(global::StringTable.Get(12805));
            }

            m_axisPropertiesItems.Add((ValueAxisPropertiesItem)axisPropertiesItem);
        }

        public override void RemoveAxisPropertiesItem(AxisPropertiesItem axisPropertiesItem)
        {
            if (!(axisPropertiesItem is ValueAxisPropertiesItem))
            {
                throw new ArgumentException(global::StringTable.Get(13150));
            }

            // Removing an item that is not in the list leaves the list unchanged.
            m_axisPropertiesItems.Remove((ValueAxisPropertiesItem)axisPropertiesItem);
        }

        public override void ClearAllAxisPropertiesItems()
        {
            // The selection is kept, but with no items SelectedValueAxisPropertiesItems is empty,
            // so UpdateGui does nothing.
            m_axisPropertiesItems.Clear();
        }

        public override void Dispose()
        {
            // Each unregister call returns quietly when its sub-pane was never created.
            UnregisterValueRangePaneEvents();
            UnregisterPhysicalQuantityPaneEvents();
        }

        protected override IEnumerable<AxisPropertiesItem> GetAxisPropertiesItems()
        {
            return m_axisPropertiesItems;
        }

        /// <summary>
        /// Notifies the selected series changed.
        /// </summary>
        /// <param name="series">The series.</param>
        protected void NotifySelectedSeriesChanged(ch.AlraBex.Lantaria.Client.Series.IDataSeries series)
        {
            // The null-conditional invoke means raising the event with no subscribers does
            // nothing.
            SelectedSeriesChanged?.Invoke(this, new EventArgs<ch.AlraBex.Lantaria.Client.Series.IDataSeries>(series));
        }

        private void SetQuantityPane()
        {
            // Detach events to avoid changes beeing propagated through ValueAxisPropertiesItems
            UnregisterPhysicalQuantityPaneEvents();

            // The sub-pane is created on first use only, and later calls reuse the same instance.
            if (m_pane.PhysicalQuantityPane == null)
            {
                m_pane.SetPhysicalQuantityPane();
            }

            m_pane.PhysicalQuantityPane.PhysicalQuantity = m_physicalQuantity;

            // Re-attach events
            RegisterPhysicalQuantityPaneEvents();
        }

        private void SetValueRangePane()
        {
            // Detach events to avoid changes beeing propagated through ValueAxisPropertiesItems
            UnregisterValueRangePaneEvents();

            // The sub-pane is created on first use only, like the physical-quantity pane.
            if (m_pane.ValueRangePane == null)
            {
                m_pane.SetValueRangePane();
            }

            // AllowFdr is shared for all series
            m_pane.ValueRangePane.AllowFdr = (from a in m_axisPropertiesItems
                                              select a.AxisPositionGroup.AllowFdr).All(_ => _);

            // Min/Max (MinScaleMode, MaxScaleMode, MaxValue, MinValue) belongs to selected series
            ValueAxisPropertiesItem firstSelectedValueAxisPropertiesItem = SelectedValueAxisPropertiesItems.First();
            // The first selected item alone supplies both scale modes and the link flag, e.g. if
            // the first item's min mode is Manual and a second item's is not, the pane shows
            // Manual. AllowFdr above is taken over all items instead: it is true only if every
            // item's group allows it, and true for an empty list.
            m_pane.ValueRangePane.MinScaleMode = firstSelectedValueAxisPropertiesItem.MinScaleMode;
            m_pane.ValueRangePane.MaxScaleMode = firstSelectedValueAxisPropertiesItem.MaxScaleMode;
            // If ScaleMode.Manual, Display corresponding value
            m_pane.ValueRangePane.MinMaxLinked = firstSelectedValueAxisPropertiesItem.MinMaxLinked;
            // The max and min value helpers receive every selected item, not just the first.
            SetValueRangeMaxValue(SelectedValueAxisPropertiesItems, m_pane.ValueRangePane);
            SetValueRangeMinValue(SelectedValueAxisPropertiesItems, m_pane.ValueRangePane);

            // Re-attach events
            RegisterValueRangePaneEvents();
        }

        private void SetValueAxisProperties()
        {
            // Grouping by Unit shows whether the selected items agree on one unit.
            IEnumerable<IGrouping<Unit, ValueAxisPropertiesItem>> unitGroupedValueAxisPropertiesItems =
            from a in SelectedValueAxisPropertiesItems
            group a by a.Unit;

            // Exactly one distinct unit is required; with items in two units, e.g. V and mV, there
            // are two groups and the physical-quantity pane keeps its previous unit, FSD flag and
            // rectifier.
            if (unitGroupedValueAxisPropertiesItems.Count() != 1)
            {
                return;
            }

            // IsInFsd is a common checkbox if ValueMode is equal to Fsd or RawFsd
            bool isInFsd = SelectedValueAxisPropertiesItems.All(a => a.ValueMode.Equals(ValueMode.Fsd) || a.ValueMode.Equals(ValueMode.Fsd));

            // The checkbox is checked only when every selected item passes the ValueMode test
            // above.
            m_pane.PhysicalQuantityPane.IsInFsd = isInFsd;
            m_pane.PhysicalQuantityPane.Unit = unitGroupedValueAxisPropertiesItems.First().Key;
            UpdateRectifier(SelectedValueAxisPropertiesItems, m_pane.PhysicalQuantityPane);
        }

        private void SetSeriesPane()
        {
            // Detaching first keeps any SeriesChanged raised by the assignments below out of
            // SelectedSeries.
            UnregisterSeriesPaneEvents();

            if (m_pane.SeriesPane == null)
            {
                m_pane.SetSeriesPane();
            }

            // Without a HierarchicalNameManager the ConfigurationView keeps its previous value.
            if (m_plot.PlotViewModel.PlotModel.HierarchicalNameManager != null)
            {
                m_pane.SeriesPane.ConfigurationView = m_plot.PlotViewModel.PlotModel.HierarchicalNameManager.ConfigurationView;
            }

            m_pane.SeriesPane.AvailableSeries = AvailableSeries;
            m_pane.SeriesPane.Series = m_selectedSeries;

            RegisterSeriesPaneEvents();
        }

        private void RegisterValueRangePaneEvents()
        {
            // These helpers return quietly while the sub-pane is not yet created, so they can run
            // before UpdateGui, for example from Dispose.
            if (m_pane?.ValueRangePane == null)
            {
                return;
            }

            // Because every Register follows the matching Unregister, each handler stays
            // subscribed exactly once however often UpdateGui runs.
            m_pane.ValueRangePane.MinScaleModeChanged += OnValueRangePaneMinScaleModeChanged;
            m_pane.ValueRangePane.MaxScaleModeChanged += OnValueRangePaneMaxScaleModeChanged;
            m_pane.ValueRangePane.MinValueChanged += OnValueRangePaneMinValueChanged;
            m_pane.ValueRangePane.MaxValueChanged += OnValueRangePaneMaxValueChanged;
            m_pane.ValueRangePane.MinMaxLinkedChanged += OnValueRangePaneMinMaxLinkedChanged;
        }

        private void UnregisterValueRangePaneEvents()
        {
            if (m_pane?.ValueRangePane == null)
            {
                return;
            }

            m_pane.ValueRangePane.MinScaleModeChanged -= OnValueRangePaneMinScaleModeChanged;
            m_pane.ValueRangePane.MaxScaleModeChanged -= OnValueRangePaneMaxScaleModeChanged;
            m_pane.ValueRangePane.MinValueChanged -= OnValueRangePaneMinValueChanged;
            m_pane.ValueRangePane.MaxValueChanged -= OnValueRangePaneMaxValueChanged;
            m_pane.ValueRangePane.MinMaxLinkedChanged -= OnValueRangePaneMinMaxLinkedChanged;
        }

        private void RegisterPhysicalQuantityPaneEvents()
        {
            if (m_pane?.PhysicalQuantityPane == null)
            {
                return;
            }

            m_pane.PhysicalQuantityPane.IsInFsdChanged += OnPhysicalQuantityPaneIsInFsdChanged;
            m_pane.PhysicalQuantityPane.UnitChanged += OnPhysicalQuantityPaneUnitChanged;
            m_pane.PhysicalQuantityPane.RectifierFamilyChanged += OnPhysicalQuantityPaneRectifierFamilyChanged;
            m_pane.PhysicalQuantityPane.IsNoConversionChanged += OnPhysicalQuantityPaneIsNoConversionChanged;
        }

        private void UnregisterPhysicalQuantityPaneEvents()
        {
            if (m_pane?.PhysicalQuantityPane == null)
            {
                return;
            }

            m_pane.PhysicalQuantityPane.IsInFsdChanged -= OnPhysicalQuantityPaneIsInFsdChanged;
            m_pane.PhysicalQuantityPane.UnitChanged -= OnPhysicalQuantityPaneUnitChanged;
            m_pane.PhysicalQuantityPane.RectifierFamilyChanged -= OnPhysicalQuantityPaneRectifierFamilyChanged;
            m_pane.PhysicalQuantityPane.IsNoConversionChanged -= OnPhysicalQuantityPaneIsNoConversionChanged;
        }

        private void RegisterSeriesPaneEvents()
        {
            if (m_pane?.SeriesPane == null)
            {
                return;
            }

            m_pane.SeriesPane.SeriesChanged += OnSeriesPaneSeriesChanged;
        }

        private void UnregisterSeriesPaneEvents()
        {
            if (m_pane?.SeriesPane == null)
            {
                return;
            }

            m_pane.SeriesPane.SeriesChanged -= OnSeriesPaneSeriesChanged;
        }

        #endregion

        #region Eventhandling

        private void OnValueRangePaneMinScaleModeChanged(object sender, EventArgs e)
        {
            // The pane's mode is copied into every selected item, and the min value is then
            // redisplayed because what is shown depends on the mode.
            foreach (ValueAxisPropertiesItem axisPropertiesItem in SelectedValueAxisPropertiesItems)
            {
                axisPropertiesItem.MinScaleMode = m_pane.ValueRangePane.MinScaleMode;
            }
            // If ScaleMode is Manual, show corresponding range value
            SetValueRangeMinValue(SelectedValueAxisPropertiesItems, m_pane.ValueRangePane);
        }

        private void OnValueRangePaneMaxScaleModeChanged(object sender, EventArgs e)
        {
            // The same pattern as the min side: every selected item takes the mode, then the max
            // value is redisplayed.
            foreach (ValueAxisPropertiesItem axisPropertiesItem in SelectedValueAxisPropertiesItems)
            {
                axisPropertiesItem.MaxScaleMode = m_pane.ValueRangePane.MaxScaleMode;
            }
            // If ScaleMode is Manual, show corresponding range value
            SetValueRangeMaxValue(SelectedValueAxisPropertiesItems, m_pane.ValueRangePane);
        }

        private void OnValueRangePaneMinValueChanged(object sender, EventArgs eventArgs)
        {
            // A typed min is stored only while the min mode is Manual; in any other mode the edit
            // never reaches ManualRange.
            if (!m_pane.ValueRangePane.MinScaleMode.Equals(ScaleMode.Manual))
            {
                return;
            }

            foreach (ValueAxisPropertiesItem valueAxisPropertiesItem in SelectedValueAxisPropertiesItems)
            {
                valueAxisPropertiesItem.ManualRange.Min = m_pane.ValueRangePane.MinValue;
            }
        }

        private void OnValueRangePaneMaxValueChanged(object sender, EventArgs eventArgs)
        {
            // A typed max is stored only while the max mode is Manual.
            if (!m_pane.ValueRangePane.MaxScaleMode.Equals(ScaleMode.Manual))
            {
                return;
            }

            foreach (ValueAxisPropertiesItem valueAxisPropertiesItem in SelectedValueAxisPropertiesItems)
            {
                valueAxisPropertiesItem.ManualRange.Max = m_pane.ValueRangePane.MaxValue;
            }
        }

        private void OnValueRangePaneMinMaxLinkedChanged(object sender, EventArgs e)
        {
            // Every selected item takes the same link flag.
            foreach (ValueAxisPropertiesItem axisPropertiesItem in SelectedValueAxisPropertiesItems)
            {
                axisPropertiesItem.MinMaxLinked = m_pane.ValueRangePane.MinMaxLinked;
            }
        }

        private void OnPhysicalQuantityPaneIsInFsdChanged(object sender, EventArgs eventArgs)
        {
            // Set 'ValueMode' depending of 'IsInFsd' check box
            ValueMode valueMode = m_pane.PhysicalQuantityPane.IsInFsd ? ValueMode.Fsd : ValueMode.EngineeringUnits;
            // Checked maps to Fsd and unchecked to EngineeringUnits, whatever mode each item had
            // before.
            foreach (ValueAxisPropertiesItem valueAxisPropertiesItem in SelectedValueAxisPropertiesItems)
            {
                valueAxisPropertiesItem.ValueMode = valueMode;
            }

            // Set 'Min'/'Max' values
            if (m_pane.ValueRangePane != null)
            {
                // Min and Max are redisplayed for the new mode; this is skipped when the range
                // pane has not been created yet.
                SetValueRangeMaxValue(SelectedValueAxisPropertiesItems, m_pane.ValueRangePane);
                SetValueRangeMinValue(SelectedValueAxisPropertiesItems, m_pane.ValueRangePane);
            }
        }

        private void OnPhysicalQuantityPaneUnitChanged(object sender, EventArgs eventArgs)
        {
            // The new unit goes to every selected item.
            foreach (ValueAxisPropertiesItem valueAxisPropertiesItem in SelectedValueAxisPropertiesItems)
            {
                valueAxisPropertiesItem.Unit = m_pane.PhysicalQuantityPane.Unit;
            }

            // The bottom pane receives the unit only when it is the display-scale-and-decibel pane
            // type.
            if (m_pane.BottomPane is PlotPropertiesValueAxisDisplayScaleAndDecibelModePane)
            {
                ((PlotPropertiesValueAxisDisplayScaleAndDecibelModePane)m_pane.BottomPane).Unit = m_pane.PhysicalQuantityPane.Unit;
            }
        }

        private void OnPhysicalQuantityPaneRectifierFamilyChanged(object sender, EventArgs eventArgs)
        {
            // Every selected item takes the pane's rectifier family.
            foreach (ValueAxisPropertiesItem valueAxisPropertiesItem in SelectedValueAxisPropertiesItems)
            {
                valueAxisPropertiesItem.RectifierFamily = m_pane.PhysicalQuantityPane.RectifierFamily;
            }
        }

        private void OnPhysicalQuantityPaneIsNoConversionChanged(object sender, EventArgs e)
        {
            // Every selected item takes the pane's no-conversion flag.
            foreach (ValueAxisPropertiesItem valueAxisPropertiesItem in SelectedValueAxisPropertiesItems)
            {
                valueAxisPropertiesItem.IsNoConversion = m_pane.PhysicalQuantityPane.IsNoConversion;
            }
        }

        private void OnSeriesPaneSeriesChanged(SeriesPane seriesPane, EventArgs args)
        {
            // The pane's choice goes through the validating setter, which throws ArgumentException
            // for a series outside AvailableSeries and reverts the selector while the pane has
            // errors.
            SelectedSeries = seriesPane.Series;
        }
        #endregion
    }
}
