/*
 * Keeps the settings pane for a correlation plot's x axis in step with a list of value-axis
 * property items, in both directions. UpdateGui reads the items and fills the quantity, range and
 * series-identifier sub-panes, creating each sub-pane on first use. The physical quantity and
 * scale modes come from the first item, while range values, unit, FSD mode and rectifier are
 * derived from all items. While a sub-pane is being filled, its handlers are detached and then
 * attached again. Once attached, each user edit in a pane is copied onto every item. The chosen
 * x-series identifier is kept in a field, and each new selection is reported through
 * XSeriesChanged with the old and new identifiers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Controller of correlation x axis pane.
    /// </summary>
    public class CorrelationXAxisPaneController : AxisPaneControllerBase
    {
        #region Events

        /// <summary>
        /// Notifies when the XSeries has changed.
        /// </summary>
        public event EventHandler<CorrelationXAxisPaneController, CorrelationXSeriesChangedEventArgs> XSeriesChanged;

        #endregion Events

        #region Fields

        /// <summary>
        /// Pane whose sub-panes this controller fills and listens to; the constructor rejects null,
        /// so the other members use it without checks.
        /// </summary>
        private readonly PlotPropertiesAxisPane _pane;

        /// <summary>
        /// List built from the constructor argument; every handler writes the same edited value to
        /// all of these items, and the Add, Remove and Clear overrides change only this list.
        /// </summary>
        private readonly List<ValueAxisPropertiesItem> _axisPropertiesItems;

        /// <summary>
        /// Taken from the first item; refreshed by UpdateGui.
        /// </summary>
        private PhysicalQuantity _physicalQuantity;

        /// <summary>
        /// Identifier of the series used as x channel; stays null until
        /// SetSeriesDataIdentifiersPane finds one in the plot or the user picks one.
        /// </summary>
        private ISeriesDataIdentifier _xSeriesDataIdentifier;

        #endregion Fields

        #region Properties

        /// <summary>
        /// The setter also writes the value to the pane, so the field and the pane hold the same
        /// quantity.
        /// </summary>
        internal PhysicalQuantity PhysicalQuantity
        {
            get { return _physicalQuantity; }
            set
            {
                _physicalQuantity = value;
                _pane.PhysicalQuantity = value;
            }
        }

        /// <summary>
        /// Read-only from outside; it changes only through the series-identifier pane's selection
        /// handler.
        /// </summary>
        internal ISeriesDataIdentifier XSeriesDataIdentifier
        {
            get { return _xSeriesDataIdentifier; }
        }

        #endregion Properties

        #region Constructors

        ///<summary>
        ///Constructor.
        ///</summary>
        ///<param name="plotPropertiesController">Plot properties controller.</param>
        ///<param name="plot">Plot instance.</param>
        ///<param name="pane">Axis pane.</param>
        ///<param name="axisPropertiesItems">Axis properties items.</param>
        public CorrelationXAxisPaneController(PlotPropertiesController plotPropertiesController, Plot plot, PlotPropertiesAxisPane pane, IEnumerable<ValueAxisPropertiesItem> axisPropertiesItems)
            : base(plotPropertiesController, plot)
        {
            if (pane == null) throw new ArgumentNullException("pane");
            _pane = pane;

            // ToList throws ArgumentNullException when axisPropertiesItems is null.
            _axisPropertiesItems = axisPropertiesItems.ToList();

            // With an empty item list this is the default value of PhysicalQuantity.
            _physicalQuantity = GetPhysicalQuantity();
        }

        #endregion Constructors

        #region OverridenMethods

        /// <summary>
        /// Applies changes on the GUI to the properties items.
        /// </summary>
        public override void ApplyChanges()
        {
            foreach (var item in _axisPropertiesItems) item.ApplyProperties();
            // Rebuilds the series-identifier pane from the plot's current series; an x identifier
            // that is already set is kept and selected again.
            SetSeriesDataIdentifiersPane();
        }

        /// <summary>
        /// Updates GUI with the properties items data.
        /// </summary>
        public override void UpdateGui()
        {
            // Returning early also keeps SetRangePane's First() from throwing on an empty list,
            // and keeps SetValueAxisProperties from throwing when there are zero unit groups.
            if (_axisPropertiesItems.Count == 0) return;

            _physicalQuantity = GetPhysicalQuantity();
            _pane.PhysicalQuantity = _physicalQuantity;
            // The quantity pane must exist before SetValueAxisProperties writes to
            // PhysicalQuantityPane, so this call has to come before that one.
            SetQuantityPane();
            SetRangePane();
            SetSeriesDataIdentifiersPane();
            SetValueAxisProperties();
        }

        /// <summary>
        /// Checks the pane for errors.
        /// </summary>
        public override bool CheckErrors()
        {
            return _pane.CheckErrors();
        }

        /// <summary>
        /// Sets focus to first field with error.
        /// </summary>
        public override void SetFocusToFirstFieldWithError()
        {
        }

        /// <summary>
        /// Adds an axisPropertiesItem.
        /// </summary>
        /// <param name="axisPropertiesItem">Axis properties item.</param>
        public override void AddAxisPropertiesItem(AxisPropertiesItem axisPropertiesItem)
        {
            if (!(axisPropertiesItem is ValueAxisPropertiesItem)) throw new ArgumentException("Argument is not of type ValueAxisPropertiesItem.");
            _axisPropertiesItems.Add((ValueAxisPropertiesItem)axisPropertiesItem);
        }

        /// <summary>
        /// Removes an axisPropertiesItem.
        /// </summary>
        /// <param name="axisPropertiesItem">Axis properties item.</param>
        public override void RemoveAxisPropertiesItem(AxisPropertiesItem axisPropertiesItem)
        {
            if (!(axisPropertiesItem is ValueAxisPropertiesItem)) throw new ArgumentException("Argument is not of type ValueAxisPropertiesItem.");
            _axisPropertiesItems.Remove((ValueAxisPropertiesItem)axisPropertiesItem);
        }

        /// <summary>
        /// Clears all axis properties items.
        /// </summary>
        public override void ClearAllAxisPropertiesItems()
        {
            _axisPropertiesItems.Clear();
        }

        /// <summary>
        /// Disposes the controller.
        /// </summary>
        public override void Dispose()
        {
            UnregisterValueRangePaneEvents();
            UnregisterSeriesDataIdentifierPaneEvents();
            UnregisterPhysicalQuantityPaneEvents();
        }

        protected override IEnumerable<AxisPropertiesItem> GetAxisPropertiesItems()
        {
            return _axisPropertiesItems;
        }

        #endregion OverridenMethods

        #region Methods

        private PhysicalQuantity GetPhysicalQuantity()
        {
            // Only the first item is read; the other items' quantities are not compared.
            return _axisPropertiesItems.Select(a => a.PhysicalQuantity).FirstOrDefault();
        }

        private void SetQuantityPane()
        {
            // Handlers are detached first so that any events the pane raises while it is filled do
            // not write back into the items.
            UnregisterPhysicalQuantityPaneEvents();

            if (_pane.PhysicalQuantityPane == null) _pane.SetPhysicalQuantityPane();
            _pane.PhysicalQuantityPane.PhysicalQuantity = _physicalQuantity;

            RegisterPhysicalQuantityPaneEvents();
        }

        private void SetRangePane()
        {
            UnregisterValueRangePaneEvents();

            if (_pane.ValueRangePane == null) _pane.SetValueRangePane();
            // The FDR option is offered only when every item's axis position group allows it.
            _pane.ValueRangePane.AllowFdr = _axisPropertiesItems.All(a => a.AxisPositionGroup.AllowFdr);
            // Scale modes and the link flag come from the first item only; the handlers below keep
            // them equal across items by writing the same value to all.
            var firstItem = _axisPropertiesItems.First();
            _pane.ValueRangePane.MinScaleMode = firstItem.MinScaleMode;
            _pane.ValueRangePane.MaxScaleMode = firstItem.MaxScaleMode;
            _pane.ValueRangePane.MinMaxLinked = firstItem.MinMaxLinked;
            // Range values are aggregated over all items: for example, manual ranges [0, 10] and
            // [-5, 8] show min -5 and max 10.
            SetValueRangeMaxValue();
            SetValueRangeMinValue();

            RegisterValueRangePaneEvents();
        }

        private void SetSeriesDataIdentifiersPane()
        {
            UnregisterSeriesDataIdentifierPaneEvents();

            if (_pane.SeriesDataIdentifierPane == null) _pane.SetSeriesDataIdentifierPane();
            // The configuration view is set only when a hierarchical name manager exists;
            // otherwise the sub-pane keeps whatever view it had.
            if (m_plot.PlotViewModel.PlotModel.HierarchicalNameManager != null) _pane.SeriesDataIdentifierPane.ConfigurationView = m_plot.PlotViewModel.PlotModel.HierarchicalNameManager.ConfigurationView;
            // The candidates offered as x series are the plot's single-channel correlation series.
            _pane.SeriesDataIdentifierPane.AvailableDataIdentifiers = m_plot.PlotViewModel.PlotModel.Series.OfType<SingleChannelCorrelationSeries>();
            // The identifier is seeded only while none is set, using a clone of the first
            // x-channel correlation series' identifier; later calls keep the existing choice.
            if (_xSeriesDataIdentifier == null) _xSeriesDataIdentifier = m_plot.PlotViewModel.PlotModel.Series.OfType<XChannelCorrelationSeries>().Select(s => s.DataEntitySeriesDataIdentifier.Clone()).FirstOrDefault();
            // The candidate whose identifier holds exactly the same data becomes selected; if none
            // matches, the selection becomes null.
            if (_xSeriesDataIdentifier != null) _pane.SeriesDataIdentifierPane.SelectedDataIdentifierWrapper = _pane.SeriesDataIdentifierPane.AvailableDataIdentifiers.FirstOrDefault(i => i.DataIdentifier.ContainsExactlySameData(_xSeriesDataIdentifier, true));

            RegisterSeriesDataIdentifierPaneEvents();
        }

        private void SetValueAxisProperties()
        {
            // All items must share a single unit; items with two different units, or no items at
            // all, give a count other than one and throw NotSupportedException.
            var axisPositionGroups = _axisPropertiesItems.GroupBy(a => a.Unit);
            if (axisPositionGroups.Count() != 1) throw new NotSupportedException("Cannot set axis properties");

            // FSD shows as on only when every item is in Fsd mode; a mix shows off.
            var isInFsd = _axisPropertiesItems.All(a => a.ValueMode.Equals(ValueMode.Fsd));

            _pane.PhysicalQuantityPane.PhysicalQuantity = _physicalQuantity;
            _pane.PhysicalQuantityPane.IsInFsd = isInFsd;
            _pane.PhysicalQuantityPane.Unit = axisPositionGroups.First().Key;
            UpdateRectifier(_axisPropertiesItems);
        }

        private void UpdateRectifier(IEnumerable<ValueAxisPropertiesItem> valueAxisPropertiesItems)
        {
            // Items without available rectifier families are skipped before RectifierHelper
            // combines the rest.
            var availableRectifierFamilies = RectifierHelper.GetAvailableRectifierFamilies(valueAxisPropertiesItems.Where(i => i.AvailableRectifierFamilies != null).Select(i => i.AvailableRectifierFamilies));
            _pane.PhysicalQuantityPane.AvailableRectifierFamilies = availableRectifierFamilies;

            // The rectifier is cleared when no family is available or when any item has none.
            if (!availableRectifierFamilies.Any() || valueAxisPropertiesItems.Any(a => a.RectifierFamily == null))
            {
                _pane.PhysicalQuantityPane.RectifierFamily = null;
                return;
            }

            // The first item's family is the reference: it is shown only if every item has that
            // family and each item either is not in no-conversion mode or measures phase.
            var rectifierFamily = valueAxisPropertiesItems.First().RectifierFamily;

            // If all rectifier families are the same, we set the rectifier family in the pane otherwise it stays null.
            _pane.PhysicalQuantityPane.RectifierFamily = valueAxisPropertiesItems.All(a => a.RectifierFamily.Equals(rectifierFamily) && (!a.IsNoConversion || a.PhysicalQuantity == PhysicalQuantities.Phase)) ? rectifierFamily : null;
        }

        private void RegisterValueRangePaneEvents()
        {
            // Each register and unregister helper does nothing when its sub-pane has not been
            // created yet. Removing handlers before adding them keeps repeated UpdateGui calls
            // from subscribing twice.
            if (_pane?.ValueRangePane == null) return;
            _pane.ValueRangePane.MinScaleModeChanged += OnRangePaneMinScaleModeChanged;
            _pane.ValueRangePane.MaxScaleModeChanged += OnRangePaneMaxScaleModeChanged;
            _pane.ValueRangePane.MinValueChanged += OnValueRangePaneMinValueChanged;
            _pane.ValueRangePane.MaxValueChanged += OnValueRangePaneMaxValueChanged;
            _pane.ValueRangePane.MinMaxLinkedChanged += OnValueRangePaneMinMaxLinkedChanged;
        }

        private void UnregisterValueRangePaneEvents()
        {
            if (_pane?.ValueRangePane == null) return;
            _pane.ValueRangePane.MinScaleModeChanged -= OnRangePaneMinScaleModeChanged;
            _pane.ValueRangePane.MaxScaleModeChanged -= OnRangePaneMaxScaleModeChanged;
            _pane.ValueRangePane.MinValueChanged -= OnValueRangePaneMinValueChanged;
            _pane.ValueRangePane.MaxValueChanged -= OnValueRangePaneMaxValueChanged;
            _pane.ValueRangePane.MinMaxLinkedChanged -= OnValueRangePaneMinMaxLinkedChanged;
        }

        private void RegisterPhysicalQuantityPaneEvents()
        {
            if (_pane?.PhysicalQuantityPane == null) return;
            _pane.PhysicalQuantityPane.IsInFsdChanged += OnPhysicalQuantityPaneIsInFsdChanged;
            _pane.PhysicalQuantityPane.UnitChanged += OnPhysicalQuantityPaneUnitChanged;
            _pane.PhysicalQuantityPane.RectifierFamilyChanged += OnPhysicalQuantityPaneRectifierFamilyChanged;
            _pane.PhysicalQuantityPane.IsNoConversionChanged += OnPhysicalQuantityPaneIsNoConversionChanged;
        }

        private void UnregisterPhysicalQuantityPaneEvents()
        {
            if (_pane?.PhysicalQuantityPane == null) return;
            _pane.PhysicalQuantityPane.IsInFsdChanged -= OnPhysicalQuantityPaneIsInFsdChanged;
            _pane.PhysicalQuantityPane.UnitChanged -= OnPhysicalQuantityPaneUnitChanged;
            _pane.PhysicalQuantityPane.RectifierFamilyChanged -= OnPhysicalQuantityPaneRectifierFamilyChanged;
            _pane.PhysicalQuantityPane.IsNoConversionChanged -= OnPhysicalQuantityPaneIsNoConversionChanged;
        }

        private void RegisterSeriesDataIdentifierPaneEvents()
        {
            if (_pane?.SeriesDataIdentifierPane == null) return;
            _pane.SeriesDataIdentifierPane.SelectedDataIdentifierChanged += OnSelectedDataIdentifierChanged;
        }

        private void UnregisterSeriesDataIdentifierPaneEvents()
        {
            if (_pane?.SeriesDataIdentifierPane == null) return;
            _pane.SeriesDataIdentifierPane.SelectedDataIdentifierChanged -= OnSelectedDataIdentifierChanged;
        }

        #region GuiUpdate

        private void SetValueRangeMinValue()
        {
            // Scale modes other than Manual and Auto leave MinValue unchanged.
            switch (_pane.ValueRangePane.MinScaleMode)
            {
                case ScaleMode.Manual:
                    // Manual mode shows the smallest ManualRange.Min of all items; Auto mode shows
                    // the smallest FullDisplayRange.Min.
                    _pane.ValueRangePane.MinValue = _axisPropertiesItems.Min(a => a.ManualRange.Min);
                    break;

                case ScaleMode.Auto:
                    _pane.ValueRangePane.MinValue = _axisPropertiesItems.Min(a => a.FullDisplayRange.Min);
                    break;
            }
        }

        private void SetValueRangeMaxValue()
        {
            // Mirrors the min case with the largest values; other modes leave MaxValue unchanged.
            switch (_pane.ValueRangePane.MaxScaleMode)
            {
                case ScaleMode.Manual:
                    _pane.ValueRangePane.MaxValue = _axisPropertiesItems.Max(a => a.ManualRange.Max);
                    break;

                case ScaleMode.Auto:
                    _pane.ValueRangePane.MaxValue = _axisPropertiesItems.Max(a => a.FullDisplayRange.Max);
                    break;
            }
        }

        #endregion GuiUpdate

        #region EventHandling

        /// <summary>
        /// Called when dialog MinScaleMode changed.
        /// </summary>
        private void OnRangePaneMinScaleModeChanged(object sender, EventArgs e)
        {
            // The new mode is copied to every item, then the shown min is recomputed. Range
            // handlers stay attached here, so if the pane raises MinValueChanged for this write in
            // Manual mode, the aggregated min is written back to every item.
            foreach (var item in _axisPropertiesItems) item.MinScaleMode = _pane.ValueRangePane.MinScaleMode;
            SetValueRangeMinValue();
        }

        /// <summary>
        /// Called when dialog MaxScaleMode changed.
        /// </summary>
        private void OnRangePaneMaxScaleModeChanged(object sender, EventArgs e)
        {
            // Same as the min handler, for the upper bound.
            foreach (var item in _axisPropertiesItems) item.MaxScaleMode = _pane.ValueRangePane.MaxScaleMode;
            SetValueRangeMaxValue();
        }

        /// <summary>
        /// Handles the IsInFsdChanged event of the PhysicalQuantityPane control.
        /// </summary>
        private void OnPhysicalQuantityPaneIsInFsdChanged(object sender, EventArgs eventArgs)
        {
            // The checkbox maps to Fsd when checked and EngineeringUnits when cleared.
            var valueMode = _pane.PhysicalQuantityPane.IsInFsd ? ValueMode.Fsd : ValueMode.EngineeringUnits;
            foreach (var item in _axisPropertiesItems) item.ValueMode = valueMode;
            // Range values are refreshed only if the range pane has already been created.
            if (_pane.ValueRangePane != null)
            {
                SetValueRangeMaxValue(_axisPropertiesItems, _pane.ValueRangePane);
                SetValueRangeMinValue(_axisPropertiesItems, _pane.ValueRangePane);
            }
        }

        /// <summary>
        /// Called when dialog MinValue changed.
        /// </summary>
        private void OnValueRangePaneMinValueChanged(object sender, EventArgs eventArgs)
        {
            // Typed values are stored only in Manual mode; each item receives the same min, so
            // ranges that differed before end up equal.
            if (!_pane.ValueRangePane.MinScaleMode.Equals(ScaleMode.Manual)) return;
            foreach (var item in _axisPropertiesItems) item.ManualRange.Min = _pane.ValueRangePane.MinValue;
        }

        /// <summary>
        /// Called when dialog MaxValue changed.
        /// </summary>
        private void OnValueRangePaneMaxValueChanged(object sender, EventArgs eventArgs)
        {
            // Same rule as the min handler, applied to ManualRange.Max.
            if (!_pane.ValueRangePane.MaxScaleMode.Equals(ScaleMode.Manual)) return;
            foreach (var item in _axisPropertiesItems) item.ManualRange.Max = _pane.ValueRangePane.MaxValue;
        }

        /// <summary>
        /// Called when dialog MinMaxLinked changed.
        /// </summary>
        private void OnValueRangePaneMinMaxLinkedChanged(object sender, EventArgs e)
        {
            foreach (var item in _axisPropertiesItems) item.MinMaxLinked = _pane.ValueRangePane.MinMaxLinked;
        }

        /// <summary>
        /// Called when dialog Unit has changed.
        /// </summary>
        private void OnPhysicalQuantityPaneUnitChanged(object sender, EventArgs eventArgs)
        {
            foreach (var item in _axisPropertiesItems) item.Unit = _pane.PhysicalQuantityPane.Unit;
            // When either bound is manual, SetRangePane runs again so the shown values follow the
            // items under the new unit. It detaches and reattaches the range handlers around its
            // own writes.
            if (_pane.ValueRangePane.MaxScaleMode == ScaleMode.Manual || _pane.ValueRangePane.MinScaleMode == ScaleMode.Manual)
                SetRangePane();
            // The unit is also passed to the bottom pane, but only when that pane is the
            // display-scale and decibel-mode pane.
            var decibelModePane = _pane.BottomPane as PlotPropertiesValueAxisDisplayScaleAndDecibelModePane;
            if (decibelModePane != null) decibelModePane.Unit = _pane.PhysicalQuantityPane.Unit;
        }

        /// <summary>
        /// Called when dialog RectifierFamily changed.
        /// </summary>
        private void OnPhysicalQuantityPaneRectifierFamilyChanged(object sender, EventArgs eventArgs)
        {
            foreach (var item in _axisPropertiesItems) item.RectifierFamily = _pane.PhysicalQuantityPane.RectifierFamily;
            // Same range refresh rule as for a unit change.
            if (_pane.ValueRangePane.MaxScaleMode == ScaleMode.Manual || _pane.ValueRangePane.MinScaleMode == ScaleMode.Manual)
                SetRangePane();
        }

        private void OnPhysicalQuantityPaneIsNoConversionChanged(object sender, EventArgs e)
        {
            // Only the items are updated; the range pane is not refreshed here.
            foreach (var item in _axisPropertiesItems) item.IsNoConversion = _pane.PhysicalQuantityPane.IsNoConversion;
        }

        private void OnSelectedDataIdentifierChanged(SeriesDataIdentifierPane seriesDataIdentifierPane, EventArgs args)
        {
            // The previous identifier is captured before the field is overwritten so that it can
            // be reported as the old value.
            var oldNamedSeriesDataIdentifier = _xSeriesDataIdentifier;
            // A cleared selection sets the field to null.
            _xSeriesDataIdentifier = seriesDataIdentifierPane.SelectedDataIdentifierWrapper?.DataIdentifier;
            // Clones are passed instead of the stored instance; a null on either side is passed as
            // null.
            NotifyXSeriesChanged(oldNamedSeriesDataIdentifier?.Clone(), _xSeriesDataIdentifier?.Clone());
        }

        private void NotifyXSeriesChanged(ISeriesDataIdentifier oldXSeriesDataIdentifier, ISeriesDataIdentifier newXSeriesDataIdentifier)
        {
            // Nothing happens when no handler is subscribed.
            XSeriesChanged?.Invoke(this, new CorrelationXSeriesChangedEventArgs(oldXSeriesDataIdentifier, newXSeriesDataIdentifier));
        }

        #endregion EventHandling

        #endregion Methods
    }
}
