/*
 * Connects one axis pane of the plot properties dialog to a working list of axis properties items,
 * in both directions. One constructor takes a physical quantity and the other takes selectable
 * dimension types. Whether m_dimensionTypes is null decides whether the pane shows a physical
 * quantity sub-pane or an axis dimension sub-pane. UpdateGui fills the sub-panes from the items
 * and then attaches handlers; each handler copies a pane edit into every item of the matching
 * subtype. ApplyChanges pushes the items to the plot model and logs dimension changes. Handlers
 * are always detached before a sub-pane is refilled and reattached afterwards, so no handler is
 * attached twice to the same pane.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Plot;

/// <summary>
///     Controller class for the axis pane component.
/// </summary>
public class AxisPaneController : AxisPaneControllerBase
{
    #region Fields

    /// <summary>
    /// Sub-pane host that this controller fills and listens to; both constructors reject null, so
    /// it is set for the controller's whole life.
    /// </summary>
    private readonly PlotPropertiesAxisPane m_pane;
    /// <summary>
    /// Working list, built with ToList in the constructors, so adding, removing and replacing items
    /// here leaves the caller's sequence untouched. Handlers filter it with OfType, so an edit only
    /// reaches items of the subtype that the edited sub-pane belongs to.
    /// </summary>
    private readonly List<AxisPropertiesItem> m_axisPropertiesItems;
    /// <summary>
    /// Null when the physical quantity constructor is used. That null check switches the code
    /// between the axis dimension path and the physical quantity path in SetQuantityPane,
    /// SetValueAxisProperties and ApplyChanges.
    /// </summary>
    private readonly List<SeriesDimensionType> m_dimensionTypes;
    /// <summary>
    /// Only the value-axis constructor assigns this, so it keeps its default value when the
    /// dimension-type constructor is used.
    /// </summary>
    private readonly PhysicalQuantity m_physicalQuantity;

    #endregion

    #region Constructors

    /// <summary>
    ///     Initializes a new instance of the <see cref="AxisPaneController" /> class, constructs an axis pane of type
    ///     <see cref="ValueAxisPropertiesItem" />.
    /// </summary>
    /// <param name="plotPropertiesController"> The plot properties controller. </param>
    /// <param name="plot"> The corresponding plot object. </param>
    /// <param name="pane"> The value axis pane. </param>
    /// <param name="axisPropertiesItems"> The value axis properties items. </param>
    /// <param name="physicalQuantity"> The physical quantity. </param>
    public AxisPaneController(PlotPropertiesController plotPropertiesController,
        Plot plot, PlotPropertiesAxisPane pane, IEnumerable<AxisPropertiesItem> axisPropertiesItems,
        PhysicalQuantity physicalQuantity) : base(plotPropertiesController, plot)
    {
        // Only the pane is checked here; a null items sequence fails in ToList with
        // ArgumentNullException.
        if (pane == null)
        {
            throw new ArgumentNullException(ClientResources.EXEPTION_MESSAGE_ObjectCannotBeNull);
        }
        m_pane = pane;
        m_physicalQuantity = physicalQuantity;

        // Materialised once; later add, remove and dimension switches work on this copy.
        m_axisPropertiesItems = axisPropertiesItems.ToList();
    }

    /// <summary>
    ///     Initializes a new instance of the <see cref="AxisPaneController" /> class, constructs an axis pane of type
    ///     <see cref="TimeAxisPropertiesItem" />.
    /// </summary>
    /// <param name="plotPropertiesController"> The plot properties controller. </param>
    /// <param name="plot"> The corresponding plot object. </param>
    /// <param name="pane"> The time axis pane. </param>
    /// <param name="axisPropertiesItems"> The time axis properties items. </param>
    /// <param name="dimensionTypes"> The set of selectable dimension types. </param>
    public AxisPaneController(PlotPropertiesController plotPropertiesController, Plot plot,
        PlotPropertiesAxisPane pane, IEnumerable<AxisPropertiesItem> axisPropertiesItems,
        IEnumerable<SeriesDimensionType> dimensionTypes)
        : base(plotPropertiesController, plot)
    {
        if (pane == null)
        {
            // Same guard as the value-axis constructor, so both construction paths leave m_pane
            // non-null.
            throw new ArgumentNullException(ClientResources.EXEPTION_MESSAGE_ObjectCannotBeNull);
        }
        m_pane = pane;
        // Even an empty sequence yields a non-null list, so this constructor always selects the
        // axis dimension path.
        m_dimensionTypes = new List<SeriesDimensionType>(dimensionTypes);

        m_axisPropertiesItems = axisPropertiesItems.ToList();
    }

    #endregion

    /// <summary>
    ///     Applies the changes.
    /// </summary>
    public override void ApplyChanges()
    {
        // One log entry is collected per item, not per distinct change. For example, three items
        // with dimension types give three identical entries, later joined by single spaces.
        List<String> changesToLog = new List<string>();
        foreach (AxisPropertiesItem item in m_axisPropertiesItems)
        {
            // check whether dimension type has changed
            if (m_dimensionTypes != null)
            {
                // The logged value is the pane's current dimension type, whether or not it differs
                // from the item's previous one.
                changesToLog.Add(string.Format(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CHANGELOG_SeriesDimensionType, m_pane.AxisDimensionPane.DimensionType));
                // The dimension type is set on the plot model for the item's axis position group
                // before the item applies its own properties.
                m_plot.PlotViewModel.PlotModel.SetDimensionTypeForAxis(item.AxisPositionGroup, m_pane.AxisDimensionPane.DimensionType);
            }

            // Each item writes its own scale modes, ranges and units to the plot; the log entry is
            // written only after every item has been applied.
            item.ApplyProperties();
        }

        // log changed stati
        if (changesToLog.Any())
            UserActionLogger.Log(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CHANGELOG_TiTle, global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.CHANGELOG_Message, m_plot.PlotViewModel.PlotModel, string.Join(" ", changesToLog));
    }

    /// <summary>
    ///     Updates gui based on selection.
    /// </summary>
    public override void UpdateGui()
    {
        // The early return is needed because All() is true on an empty list. SetRangePane would
        // then take the waveform branch and First() would throw InvalidOperationException.
        if (m_axisPropertiesItems.Count == 0)
        {
            return;
        }

        // The order is quantity sub-pane first, then range sub-pane, then the value-axis details.
        // SetRangePane reads AxisDimensionPane for waveform items, and SetValueAxisProperties
        // expects the quantity sub-panes to exist.
        m_pane.PhysicalQuantity = m_physicalQuantity;

        SetQuantityPane();
        SetRangePane();

        // can only be a valueaxispropertiesitem
        if (m_axisPropertiesItems.All(a => a is ValueAxisPropertiesItem))
        {
            // SetValueAxisProperties casts every item to ValueAxisPropertiesItem, so it runs only
            // when the whole list is of that type.
            SetValueAxisProperties();
        }
    }

    /// <summary>
    ///     Checks the errors.
    /// </summary>
    /// <returns> </returns>
    public override bool CheckErrors()
    {
        // Error checking is left entirely to the pane.
        return m_pane.CheckErrors();
    }

    /// <summary>
    ///     Focuses the first field showing an error.
    /// </summary>
    public override void SetFocusToFirstFieldWithError()
    {
        // Focus handling is delegated to the pane; the controller keeps no record of which field
        // failed.
        m_pane.SetFocusToFirstFieldWithError();
    }

    /// <summary>
    ///     Adds the properties item.
    /// </summary>
    /// <param name="axisPropertiesItem"> The axis properties item. </param>
    public override void AddAxisPropertiesItem(AxisPropertiesItem axisPropertiesItem)
    {
        // Only changes the working list; the pane shows the new item after the next UpdateGui.
        m_axisPropertiesItems.Add(axisPropertiesItem);
    }

    /// <summary>
    ///     Removes the properties item.
    /// </summary>
    /// <param name="axisPropertiesItem"> The axis properties item. </param>
    public override void RemoveAxisPropertiesItem(AxisPropertiesItem axisPropertiesItem)
    {
        // Removes the first item that List.Remove finds equal; if none matches, the list is
        // unchanged.
        m_axisPropertiesItems.Remove(axisPropertiesItem);
    }

    /// <summary>
    ///     Clears all axis properties items.
    /// </summary>
    public override void ClearAllAxisPropertiesItems()
    {
        // After clearing, UpdateGui returns at once and ApplyChanges does nothing.
        m_axisPropertiesItems.Clear();
    }

    /// <summary>
    ///     Disposes this instance.
    /// </summary>
    public override void Dispose()
    {
        // Dispose detaches the time, value, physical quantity and axis dimension handlers; each
        // unregister method returns early when its sub-pane was never created.
        UnregisterTimeRangePaneEvents();
        UnregisterValueRangePaneEvents();
        UnregisterPhysicalQuantityPaneEvents();
        UnregisterAxisDimensionPaneEvents();
    }

    /// <summary>
    /// Returns the live working list, so later replacements made by dimension switches are visible
    /// through it.
    /// </summary>
    protected override IEnumerable<AxisPropertiesItem> GetAxisPropertiesItems()
    {
        return m_axisPropertiesItems;
    }

    /// <summary>
    /// Exposes the quantity given to the value-axis constructor; it is not updated when the
    /// dimension pane changes quantities.
    /// </summary>
    internal PhysicalQuantity PhysicalQuantity
    {
        get { return m_physicalQuantity; }
    }

    /// <summary>
    /// Fills whichever quantity sub-pane applies. Handlers are detached from both before any value
    /// is set, and only the sub-pane that was filled gets its handlers back.
    /// </summary>
    private void SetQuantityPane()
    {
        UnregisterPhysicalQuantityPaneEvents();
        UnregisterAxisDimensionPaneEvents();

        if (m_dimensionTypes != null)
        {
            // Sub-panes are created lazily on first use and then reused across later UpdateGui
            // calls.
            if (m_pane.AxisDimensionPane == null)
                m_pane.SetAxisDimensionPane();

            // axis dimension type
            m_pane.AxisDimensionPane.AvailableDimensionTypes = m_dimensionTypes;
            // The items must share exactly one non-null dimension type. For example, two items on
            // Time give Time, but one Time and one Pole item make Single throw, and so does a list
            // where no item has a type.
            m_pane.AxisDimensionPane.DimensionType = m_axisPropertiesItems
                                                     .Where(a => a.SeriesDimensionType != null)
                                                     .Select(a => a.SeriesDimensionType).Distinct().Single();

            // Only the dimension handlers are reattached here, so the physical quantity sub-pane,
            // if it exists, stays detached.
            RegisterAxisDimensionPaneEvents();
        }
        else
        {
            // The physical quantity path reuses an existing sub-pane or creates one.
            if (m_pane.PhysicalQuantityPane == null)
                m_pane.SetPhysicalQuantityPane();

            // physical quantity
            m_pane.PhysicalQuantityPane.PhysicalQuantity = m_physicalQuantity;

            // Reattached only after the quantity has been written.
            RegisterPhysicalQuantityPaneEvents();
        }
    }

    /// <summary>
    /// Picks the range sub-pane by item subtype. The tests run in order: all waveform, then all
    /// value, then all time. A list that fits none of them, such as a mix of time and value items,
    /// throws InvalidOperationException.
    /// </summary>
    private void SetRangePane()
    {
        // waveform x axis range pane
        if (m_axisPropertiesItems.All(a => a is WaveformXAxisPropertiesItem))
        {
            UnregisterWaveformXAxisRangePaneEvents();

            if (m_pane.WaveformXAxisRangePane == null)
                m_pane.SetWaveformXAxisRangePane();
            // Scale modes and the linked flag come from the first item only, while the min and max
            // values are aggregated over all items.
            m_pane.WaveformXAxisRangePane.MinScaleMode = m_axisPropertiesItems.First().MinScaleMode;
            m_pane.WaveformXAxisRangePane.MaxScaleMode = m_axisPropertiesItems.First().MaxScaleMode;
            m_pane.WaveformXAxisRangePane.MinMaxLinked = m_axisPropertiesItems.First().MinMaxLinked;

            // Reads AxisDimensionPane, which SetQuantityPane creates only on the dimension-type
            // path. The eight-revolutions option is hidden whenever the dimension type is Pole.
            m_pane.WaveformXAxisRangePane.ShowZeroToEightRevolutionsOption = m_pane.AxisDimensionPane.DimensionType.Equals(SeriesDimensionType.Pole) ? false : true;
            // The max is set before the min; both use the decimal count from the full span of all
            // items.
            SetWaveformXAxisRangeMaxValue();
            SetWaveformXAxisRangeMinValue();

            RegisterWaveformXAxisRangePaneEvents();
        }

        // value range pane
        else if (m_axisPropertiesItems.All(a => a is ValueAxisPropertiesItem))
        {
            // Safe to cast because the branch condition has just checked every item.
            IEnumerable<ValueAxisPropertiesItem> items = m_axisPropertiesItems.Cast<ValueAxisPropertiesItem>();

            UnregisterValueRangePaneEvents();

            if (m_pane.ValueRangePane == null)
                m_pane.SetValueRangePane();

            // FDR is offered only if every item's axis position group allows it; a single group
            // that does not allow it turns the option off.
            m_pane.ValueRangePane.AllowFdr = items.All(a => a.AxisPositionGroup.AllowFdr);

            // As with the other panes, the first item sets the scale modes for the whole group.
            ValueAxisPropertiesItem firstItem = items.First();
            m_pane.ValueRangePane.MinScaleMode = firstItem.MinScaleMode;
            m_pane.ValueRangePane.MaxScaleMode = firstItem.MaxScaleMode;
            m_pane.ValueRangePane.MinMaxLinked = firstItem.MinMaxLinked;

            SetValueRangeMaxValue(items, m_pane.ValueRangePane);
            SetValueRangeMinValue(items, m_pane.ValueRangePane);

            RegisterValueRangePaneEvents();
        }

        // time range pane
        else if (m_axisPropertiesItems.All(a => a is TimeAxisPropertiesItem))
        {
            UnregisterTimeRangePaneEvents();

            if (m_pane.TimeRangePane == null)
                m_pane.SetTimeRangePane();

            // Same first-item rule as the other range panes.
            m_pane.TimeRangePane.MinScaleMode = m_axisPropertiesItems.First().MinScaleMode;
            m_pane.TimeRangePane.MaxScaleMode = m_axisPropertiesItems.First().MaxScaleMode;
            m_pane.TimeRangePane.MinMaxLinked = m_axisPropertiesItems.First().MinMaxLinked;

            // These may throw NotSupportedException if the first item's scale mode is
            // FullDisplayRange or EightRevolutions.
            SetTimeRangeMaxValue();
            SetTimeRangeMinValue();
            RegisterTimeRangePaneEvents();
        }
        else
        {
            throw new InvalidOperationException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.EXCEPTION_MESSAGE_UNKNOWN_AXIS_PROPERTY_ITEM_TYPE);
        }
    }

    /// <summary>
    /// Fills the unit-related fields only when every value item uses the same unit. For example,
    /// items in two different units form two groups, and the method returns without touching the
    /// pane.
    /// </summary>
    private void SetValueAxisProperties()
    {
        IEnumerable<ValueAxisPropertiesItem> valueAxesItems = m_axisPropertiesItems.Cast<ValueAxisPropertiesItem>();
        IEnumerable<IGrouping<Unit, ValueAxisPropertiesItem>> units = valueAxesItems.GroupBy(a => a.Unit);
        if (units.Count() != 1)
            return;

        // physical quantity and dimension type pane
        if (m_dimensionTypes != null)
        {
            // Unlike SetQuantityPane, null dimension types are not filtered out here. A mix of
            // null and non-null types counts as two distinct values, and Single throws.
            m_pane.AxisDimensionPane.DimensionType = valueAxesItems.Select(a => a.SeriesDimensionType).Distinct().Single();
            m_pane.AxisDimensionPane.Unit = units.First().Key;
        }
        else
        {
            // IsInFsd is true only if every item is in Fsd mode; any item in another mode makes it
            // false.
            bool isInFsd = valueAxesItems.All(a => a.ValueMode.Equals(ValueMode.Fsd) || a.ValueMode.Equals(ValueMode.Fsd));
            // Setting IsInFsd here happens while the physical quantity handlers are attached,
            // because SetQuantityPane reattached them just before.
            m_pane.PhysicalQuantityPane.IsInFsd = isInFsd;
            m_pane.PhysicalQuantityPane.Unit = units.First().Key;
            UpdateRectifier(valueAxesItems, m_pane.PhysicalQuantityPane);
        }
    }

    /// <summary>
    /// All three range sub-panes share the scale-mode handlers, which tell the panes apart by
    /// sender. Value, linked and dimension handlers are specific to each pane type.
    /// </summary>
    private void RegisterValueRangePaneEvents()
    {
        if (m_pane == null || m_pane.ValueRangePane == null)
        {
            return;
        }

        m_pane.ValueRangePane.MinScaleModeChanged += OnRangePaneMinScaleModeChanged;
        m_pane.ValueRangePane.MaxScaleModeChanged += OnRangePaneMaxScaleModeChanged;
        m_pane.ValueRangePane.MinValueChanged += OnValueRangePaneMinValueChanged;
        m_pane.ValueRangePane.MaxValueChanged += OnValueRangePaneMaxValueChanged;
        m_pane.ValueRangePane.MinMaxLinkedChanged += OnValueRangePaneMinMaxLinkedChanged;
    }

    /// <summary>
    /// Mirrors the register method so that detach and reattach stay in balance.
    /// </summary>
    private void UnregisterValueRangePaneEvents()
    {
        if (m_pane == null || m_pane.ValueRangePane == null)
        {
            return;
        }

        m_pane.ValueRangePane.MinScaleModeChanged -= OnRangePaneMinScaleModeChanged;
        m_pane.ValueRangePane.MaxScaleModeChanged -= OnRangePaneMaxScaleModeChanged;
        m_pane.ValueRangePane.MinValueChanged -= OnValueRangePaneMinValueChanged;
        m_pane.ValueRangePane.MaxValueChanged -= OnValueRangePaneMaxValueChanged;
        m_pane.ValueRangePane.MinMaxLinkedChanged -= OnValueRangePaneMinMaxLinkedChanged;
    }

    /// <summary>
    /// Same wiring as the value range sub-pane, with time-specific value and linked handlers.
    /// </summary>
    private void RegisterTimeRangePaneEvents()
    {
        if (m_pane == null || m_pane.TimeRangePane == null)
        {
            return;
        }

        m_pane.TimeRangePane.MinScaleModeChanged += OnRangePaneMinScaleModeChanged;
        m_pane.TimeRangePane.MaxScaleModeChanged += OnRangePaneMaxScaleModeChanged;
        m_pane.TimeRangePane.MinValueChanged += OnTimeRangePaneMinValueChanged;
        m_pane.TimeRangePane.MaxValueChanged += OnTimeRangePaneMaxValueChanged;
        m_pane.TimeRangePane.MinMaxLinkedChanged += OnTimeRangePaneMinMaxLinkedChanged;
    }

    private void UnregisterTimeRangePaneEvents()
    {
        if (m_pane == null || m_pane.TimeRangePane == null)
        {
            return;
        }

        m_pane.TimeRangePane.MinScaleModeChanged -= OnRangePaneMinScaleModeChanged;
        m_pane.TimeRangePane.MaxScaleModeChanged -= OnRangePaneMaxScaleModeChanged;
        m_pane.TimeRangePane.MinValueChanged -= OnTimeRangePaneMinValueChanged;
        m_pane.TimeRangePane.MaxValueChanged -= OnTimeRangePaneMaxValueChanged;
        m_pane.TimeRangePane.MinMaxLinkedChanged -= OnTimeRangePaneMinMaxLinkedChanged;
    }

    /// <summary>
    /// Same wiring for the waveform x axis range sub-pane.
    /// </summary>
    private void RegisterWaveformXAxisRangePaneEvents()
    {
        if (m_pane == null || m_pane.WaveformXAxisRangePane == null)
        {
            return;
        }

        m_pane.WaveformXAxisRangePane.MinScaleModeChanged += OnRangePaneMinScaleModeChanged;
        m_pane.WaveformXAxisRangePane.MaxScaleModeChanged += OnRangePaneMaxScaleModeChanged;
        m_pane.WaveformXAxisRangePane.MinValueChanged += OnWaveformXAxisRangePaneMinValueChanged;
        m_pane.WaveformXAxisRangePane.MaxValueChanged += OnWaveformXAxisRangePaneMaxValueChanged;
        m_pane.WaveformXAxisRangePane.MinMaxLinkedChanged += OnWaveformXAxisRangePaneMinMaxLinkedChanged;
    }

    private void UnregisterWaveformXAxisRangePaneEvents()
    {
        if (m_pane == null || m_pane.WaveformXAxisRangePane == null)
        {
            return;
        }

        m_pane.WaveformXAxisRangePane.MinScaleModeChanged -= OnRangePaneMinScaleModeChanged;
        m_pane.WaveformXAxisRangePane.MaxScaleModeChanged -= OnRangePaneMaxScaleModeChanged;
        m_pane.WaveformXAxisRangePane.MinValueChanged -= OnWaveformXAxisRangePaneMinValueChanged;
        m_pane.WaveformXAxisRangePane.MaxValueChanged -= OnWaveformXAxisRangePaneMaxValueChanged;
        m_pane.WaveformXAxisRangePane.MinMaxLinkedChanged -= OnWaveformXAxisRangePaneMinMaxLinkedChanged;
    }

    /// <summary>
    /// The physical quantity sub-pane reports FSD, unit, rectifier and no-conversion edits.
    /// </summary>
    private void RegisterPhysicalQuantityPaneEvents()
    {
        if (m_pane == null || m_pane.PhysicalQuantityPane == null)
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
        if (m_pane == null || m_pane.PhysicalQuantityPane == null)
        {
            return;
        }

        m_pane.PhysicalQuantityPane.IsInFsdChanged -= OnPhysicalQuantityPaneIsInFsdChanged;
        m_pane.PhysicalQuantityPane.UnitChanged -= OnPhysicalQuantityPaneUnitChanged;
        m_pane.PhysicalQuantityPane.RectifierFamilyChanged -= OnPhysicalQuantityPaneRectifierFamilyChanged;
        m_pane.PhysicalQuantityPane.IsNoConversionChanged -= OnPhysicalQuantityPaneIsNoConversionChanged;
    }

    /// <summary>
    /// The axis dimension sub-pane reports dimension type and unit edits.
    /// </summary>
    private void RegisterAxisDimensionPaneEvents()
    {
        if (m_pane == null || m_pane.AxisDimensionPane == null)
        {
            return;
        }

        m_pane.AxisDimensionPane.DimensionTypeChanged += OnAxisDimensionPaneDimensionTypeChanged;
        m_pane.AxisDimensionPane.UnitChanged += OnAxisDimensionPaneUnitChanged;
    }

    private void UnregisterAxisDimensionPaneEvents()
    {
        if (m_pane == null || m_pane.AxisDimensionPane == null)
        {
            return;
        }

        m_pane.AxisDimensionPane.DimensionTypeChanged -= OnAxisDimensionPaneDimensionTypeChanged;
        m_pane.AxisDimensionPane.UnitChanged -= OnAxisDimensionPaneUnitChanged;
    }

    /// <summary>
    /// In Manual mode the pane shows the earliest manual min over all time items. FullDisplayRange
    /// and EightRevolutions throw NotSupportedException, and any other mode leaves the pane value
    /// as it is.
    /// </summary>
    private void SetTimeRangeMinValue()
    {
        switch (m_pane.TimeRangePane.MinScaleMode)
        {
            case ScaleMode.Manual:
                // The Cast throws if any item is not a TimeAxisPropertiesItem, so this method is
                // only called when every item is a time item.
                m_pane.TimeRangePane.MinValue =
                    m_axisPropertiesItems.Cast<TimeAxisPropertiesItem>().Min(a => a.ManualRange.Min);
                break;
            case ScaleMode.FullDisplayRange:
                throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.EXCEPTION_MESSAGE_SCALEMODE_FULLSCALE_NOT_SUPPORTED);
            case ScaleMode.EightRevolutions:
                throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.EXCEPTION_MESSAGE_SCALEMODE_AUTOMATIC_NOT_SUPPORTED);
            default:
                break;
        }
    }

    /// <summary>
    /// Counterpart of SetTimeRangeMinValue: it uses the latest manual max and throws for the same
    /// two modes.
    /// </summary>
    private void SetTimeRangeMaxValue()
    {
        switch (m_pane.TimeRangePane.MaxScaleMode)
        {
            case ScaleMode.Manual:
                m_pane.TimeRangePane.MaxValue =
                    m_axisPropertiesItems.Cast<TimeAxisPropertiesItem>().Max(a => a.ManualRange.Max);
                break;
            case ScaleMode.FullDisplayRange:
                throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.EXCEPTION_MESSAGE_SCALEMODE_FULLSCALE_NOT_SUPPORTED);
            case ScaleMode.EightRevolutions:
                throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.EXCEPTION_MESSAGE_SCALEMODE_AUTOMATIC_NOT_SUPPORTED);
            default:
                break;
        }
    }

    /// <summary>
    /// Both min and max are computed so that the decimal count reflects the whole span, and then
    /// only the min is shown. If CalculateDecimalCount returned 2, a min of 0.12345 would be shown
    /// as 0.12. EightRevolutions falls to default here and leaves the pane value unchanged.
    /// </summary>
    private void SetWaveformXAxisRangeMinValue()
    {
        switch (m_pane.WaveformXAxisRangePane.MinScaleMode)
        {
            case ScaleMode.Manual:
                float min = m_axisPropertiesItems.Cast<WaveformXAxisPropertiesItem>().Min(a => a.ManualRange.Min);
                float max = m_axisPropertiesItems.Cast<WaveformXAxisPropertiesItem>().Max(a => a.ManualRange.Max);
                int decimals = CalculationHelper.CalculateDecimalCount(min, max);
                // The float is widened to double for Math.Round and converted back to float for
                // the pane.
                m_pane.WaveformXAxisRangePane.MinValue = Convert.ToSingle(Math.Round(min, decimals));
                break;
            case ScaleMode.FullDisplayRange:
                throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.EXCEPTION_MESSAGE_SCALEMODE_FULLSCALE_NOT_SUPPORTED);
            default:
                break;
        }
    }

    /// <summary>
    /// Same rounding as the min, applied to the largest manual max of the waveform items.
    /// </summary>
    private void SetWaveformXAxisRangeMaxValue()
    {
        switch (m_pane.WaveformXAxisRangePane.MaxScaleMode)
        {
            case ScaleMode.Manual:
                float min = m_axisPropertiesItems.Cast<WaveformXAxisPropertiesItem>().Min(a => a.ManualRange.Min);
                float max = m_axisPropertiesItems.Cast<WaveformXAxisPropertiesItem>().Max(a => a.ManualRange.Max);
                int decimals = CalculationHelper.CalculateDecimalCount(min, max);
                m_pane.WaveformXAxisRangePane.MaxValue = Convert.ToSingle(Math.Round(max, decimals));
                break;
            case ScaleMode.FullDisplayRange:
                throw new NotSupportedException(global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.EXCEPTION_MESSAGE_SCALEMODE_FULLSCALE_NOT_SUPPORTED);
            default:
                break;
        }
    }

    /// <summary>
    /// Seeds a manual min from the plot's global time range, or from the current local time when no
    /// global range is set.
    /// </summary>
    private void SetTimeRangePaneDefaultManualMinValue()
    {
        m_pane.TimeRangePane.MinValue = m_plot.PlotViewModel.GlobalTimeRange != null
            ? m_plot.PlotViewModel.GlobalTimeRange.Min
            : DateTime.Now;
    }

    /// <summary>
    /// Seeds a manual max from the global time range, or from the current UTC time when no global
    /// range is set.
    /// </summary>
    private void SetTimeRangePaneDefaultManualMaxValue()
    {
        m_pane.TimeRangePane.MaxValue = m_plot.PlotViewModel.GlobalTimeRange != null
            ? m_plot.PlotViewModel.GlobalTimeRange.Max
            : DateTime.UtcNow;
    }

    /// <summary>
    /// Dispatches on which sub-pane raised the event. The new mode is copied into every item of
    /// that pane's subtype, and then the shown min value is refreshed from the items.
    /// </summary>
    private void OnRangePaneMinScaleModeChanged(object sender, EventArgs e)
    {
        if (sender == m_pane.ValueRangePane)
        {
            // OfType is lazy, so SetValueRangeMinValue enumerates the list again as it is at that
            // moment.
            IEnumerable<ValueAxisPropertiesItem> items = m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>();
            foreach (ValueAxisPropertiesItem item in items)
            {
                item.MinScaleMode = m_pane.ValueRangePane.MinScaleMode;
            }
            SetValueRangeMinValue(items, m_pane.ValueRangePane);
        }
        else if (sender == m_pane.TimeRangePane)
        {
            foreach (TimeAxisPropertiesItem item in m_axisPropertiesItems.OfType<TimeAxisPropertiesItem>())
            {
                item.MinScaleMode = m_pane.TimeRangePane.MinScaleMode;
            }

            if (m_pane.TimeRangePane.MinScaleMode == ScaleMode.Manual)
            {
                // The default seeded here is then replaced by SetTimeRangeMinValue with the
                // earliest manual min of the time items.
                SetTimeRangePaneDefaultManualMinValue();
            }
            SetTimeRangeMinValue();
        }
        else if (sender == m_pane.WaveformXAxisRangePane)
        {
            foreach (WaveformXAxisPropertiesItem item in m_axisPropertiesItems.OfType<WaveformXAxisPropertiesItem>())
            {
                item.MinScaleMode = m_pane.WaveformXAxisRangePane.MinScaleMode;
            }
            // Recomputes the rounded min from the items' manual ranges under the new mode.
            SetWaveformXAxisRangeMinValue();
        }
    }

    /// <summary>
    /// Same dispatch as the min handler, applied to the max scale mode and max value.
    /// </summary>
    private void OnRangePaneMaxScaleModeChanged(object sender, EventArgs e)
    {
        if (sender == m_pane.ValueRangePane)
        {
            IEnumerable<ValueAxisPropertiesItem> items = m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>();
            foreach (ValueAxisPropertiesItem item in items)
            {
                item.MaxScaleMode = m_pane.ValueRangePane.MaxScaleMode;
            }
            SetValueRangeMaxValue(items, m_pane.ValueRangePane);
        }
        else if (sender == m_pane.TimeRangePane)
        {
            foreach (TimeAxisPropertiesItem item in m_axisPropertiesItems.OfType<TimeAxisPropertiesItem>())
            {
                item.MaxScaleMode = m_pane.TimeRangePane.MaxScaleMode;
            }

            if (m_pane.TimeRangePane.MaxScaleMode == ScaleMode.Manual)
            {
                // As for the min, SetTimeRangeMaxValue then overwrites the seeded default with the
                // items' latest manual max.
                SetTimeRangePaneDefaultManualMaxValue();
            }
            SetTimeRangeMaxValue();
        }
        else if (sender == m_pane.WaveformXAxisRangePane)
        {
            foreach (WaveformXAxisPropertiesItem item in m_axisPropertiesItems.OfType<WaveformXAxisPropertiesItem>())
            {
                item.MaxScaleMode = m_pane.WaveformXAxisRangePane.MaxScaleMode;
            }
            SetWaveformXAxisRangeMaxValue();
        }
    }

    /// <summary>
    /// Typed values reach the items only in Manual mode; in other modes the pane value is ignored.
    /// </summary>
    private void OnValueRangePaneMinValueChanged(object sender, EventArgs eventArgs)
    {
        if (!m_pane.ValueRangePane.MinScaleMode.Equals(ScaleMode.Manual))
        {
            return;
        }

        foreach (ValueAxisPropertiesItem item in m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>())
        {
            // Every value item gets the same min, so differing per-item manual mins are unified by
            // one edit.
            item.ManualRange.Min = m_pane.ValueRangePane.MinValue;
        }
    }

    private void OnValueRangePaneMaxValueChanged(object sender, EventArgs eventArgs)
    {
        if (!m_pane.ValueRangePane.MaxScaleMode.Equals(ScaleMode.Manual))
        {
            return;
        }

        foreach (ValueAxisPropertiesItem item in m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>())
        {
            item.ManualRange.Max = m_pane.ValueRangePane.MaxValue;
        }
    }
    
    /// <summary>
    /// The sender check keeps other panes' events from changing the value items' linked flag.
    /// </summary>
    private void OnValueRangePaneMinMaxLinkedChanged(object sender, EventArgs e)
    {
        if (sender == m_pane.ValueRangePane)
        {
            foreach (ValueAxisPropertiesItem item in m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>())
            {
                item.MinMaxLinked = m_pane.ValueRangePane.MinMaxLinked;
            }
        }
    }

    /// <summary>
    /// Same Manual-only rule as the value range handlers.
    /// </summary>
    private void OnTimeRangePaneMinValueChanged(object sender, EventArgs eventArgs)
    {
        if (!m_pane.TimeRangePane.MinScaleMode.Equals(ScaleMode.Manual))
        {
            return;
        }

        foreach (TimeAxisPropertiesItem item in m_axisPropertiesItems.OfType<TimeAxisPropertiesItem>())
        {
            // The pane value goes through TimestampTimeZoneReferenceManager.ConvertToUniversalTime
            // before being stored, so the pane and the items do not hold the same DateTime.
            item.ManualRange.Min = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(m_pane.TimeRangePane.MinValue);
        }
    }

    private void OnTimeRangePaneMaxValueChanged(object sender, EventArgs eventArgs)
    {
        if (!m_pane.TimeRangePane.MaxScaleMode.Equals(ScaleMode.Manual))
        {
            return;
        }

        foreach (TimeAxisPropertiesItem item in m_axisPropertiesItems.OfType<TimeAxisPropertiesItem>())
        {
            // Converted the same way as the min before being stored.
            item.ManualRange.Max = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(m_pane.TimeRangePane.MaxValue);
        }
    }

    /// <summary>
    /// The linked flag is copied to time items only when the time range sub-pane sent the event.
    /// </summary>
    private void OnTimeRangePaneMinMaxLinkedChanged(object sender, EventArgs e)
    {
        if (sender == m_pane.TimeRangePane)
        {
            foreach (TimeAxisPropertiesItem item in m_axisPropertiesItems.OfType<TimeAxisPropertiesItem>())
            {
                item.MinMaxLinked = m_pane.TimeRangePane.MinMaxLinked;
            }
        }
    }

    /// <summary>
    /// Stores the pane value as entered; the rounding done for display is not applied again here.
    /// </summary>
    private void OnWaveformXAxisRangePaneMinValueChanged(object sender, EventArgs eventArgs)
    {
        if (!m_pane.WaveformXAxisRangePane.MinScaleMode.Equals(ScaleMode.Manual))
        {
            return;
        }

        foreach (WaveformXAxisPropertiesItem item in m_axisPropertiesItems.OfType<WaveformXAxisPropertiesItem>())
        {
            item.ManualRange.Min = m_pane.WaveformXAxisRangePane.MinValue;
        }
    }

    private void OnWaveformXAxisRangePaneMaxValueChanged(object sender, EventArgs eventArgs)
    {
        if (!m_pane.WaveformXAxisRangePane.MaxScaleMode.Equals(ScaleMode.Manual))
        {
            return;
        }

        foreach (WaveformXAxisPropertiesItem item in m_axisPropertiesItems.OfType<WaveformXAxisPropertiesItem>())
        {
            item.ManualRange.Max = m_pane.WaveformXAxisRangePane.MaxValue;
        }
    }
    
    /// <summary>
    /// Copies the waveform pane's linked flag to every waveform item.
    /// </summary>
    private void OnWaveformXAxisRangePaneMinMaxLinkedChanged(object sender, EventArgs eventArgs)
    {
        if (sender == m_pane.WaveformXAxisRangePane)
        {
            foreach (WaveformXAxisPropertiesItem item in m_axisPropertiesItems.OfType<WaveformXAxisPropertiesItem>())
            {
                item.MinMaxLinked = m_pane.WaveformXAxisRangePane.MinMaxLinked;
            }
        }
    }

    /// <summary>
    /// Maps each value item's mode onto the FSD checkbox. Checked: EngineeringUnits becomes Fsd,
    /// and Fsd, Decibels and DecibelsFsd stay as they are. Unchecked: Decibels and DecibelsFsd
    /// become EngineeringUnits, and EngineeringUnits and Fsd stay as they are. For example, an item
    /// in DecibelsFsd with the box cleared ends in EngineeringUnits.
    /// </summary>
    private void OnPhysicalQuantityPaneIsInFsdChanged(object sender, EventArgs eventArgs)
    {
        bool isInFsd = m_pane.PhysicalQuantityPane.IsInFsd;
        IEnumerable<ValueAxisPropertiesItem> items = m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>();
        foreach (ValueAxisPropertiesItem item in items)
        {
            ValueMode valueMode = item.ValueMode;
            switch (valueMode)
            {
                case ValueMode.EngineeringUnits:
                    if (isInFsd)
                    {
                        item.ValueMode = ValueMode.Fsd;
                    }
                    break;
                case ValueMode.Fsd:
                    if (isInFsd)
                    {
                        item.ValueMode = ValueMode.Fsd;
                    }
                    break;
                case ValueMode.Decibels:
                    if (!isInFsd)
                    {
                        item.ValueMode = ValueMode.EngineeringUnits;
                    }
                    break;
                case ValueMode.DecibelsFsd:
                    if (!isInFsd)
                    {
                        item.ValueMode = ValueMode.EngineeringUnits;
                    }
                    break;
                default:
                    // A mode outside the four handled ones stops the loop with
                    // NotSupportedException; items earlier in the list keep the modes already
                    // assigned.
                    throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture, global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.EXCEPTION_MESSAGE_UNKNOWN_VALUEMODE, valueMode));
            }
        }
        // The displayed bounds are refreshed only if a value range sub-pane exists.
        if (m_pane.ValueRangePane != null)
        {
            SetValueRangeMaxValue(items, m_pane.ValueRangePane);
            SetValueRangeMinValue(items, m_pane.ValueRangePane);
        }
    }

    /// <summary>
    /// Copies the new unit to every value item, then resyncs the bottom pane if it is the display
    /// scale and decibel pane.
    /// </summary>
    private void OnPhysicalQuantityPaneUnitChanged(object sender, EventArgs eventArgs)
    {
        foreach (ValueAxisPropertiesItem item in m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>())
        {
            item.Unit = m_pane.PhysicalQuantityPane.Unit;
        }

        // Update values
        if (m_pane.ValueRangePane.MaxScaleMode == ScaleMode.FullDisplayRange || m_pane.ValueRangePane.MinScaleMode == ScaleMode.FullDisplayRange)
        {
            // When either bound is in FullDisplayRange, the whole range sub-pane is rebuilt from
            // the items through SetRangePane.
            SetRangePane();
        }

        // The type test keeps other bottom pane kinds untouched.
        if (m_pane.BottomPane is PlotPropertiesValueAxisDisplayScaleAndDecibelModePane)
        {
            ((PlotPropertiesValueAxisDisplayScaleAndDecibelModePane) m_pane.BottomPane).Unit = m_pane.PhysicalQuantityPane.Unit;
        }
    }

    /// <summary>
    /// Copies the rectifier family to every value item and rebuilds the range sub-pane under the
    /// same FullDisplayRange condition as a unit change.
    /// </summary>
    private void OnPhysicalQuantityPaneRectifierFamilyChanged(object sender, EventArgs eventArgs)
    {
        foreach (ValueAxisPropertiesItem item in m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>())
        {
            item.RectifierFamily = m_pane.PhysicalQuantityPane.RectifierFamily;
        }

        // Update values
        if (m_pane.ValueRangePane.MaxScaleMode == ScaleMode.FullDisplayRange || m_pane.ValueRangePane.MinScaleMode == ScaleMode.FullDisplayRange)
        {
            SetRangePane();
        }
    }

    /// <summary>
    /// The no-conversion flag is copied only; no range refresh follows.
    /// </summary>
    private void OnPhysicalQuantityPaneIsNoConversionChanged(object sender, EventArgs e)
    {
        foreach (ValueAxisPropertiesItem item in m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>())
        {
            item.IsNoConversion = m_pane.PhysicalQuantityPane.IsNoConversion;
        }
    }

    /// <summary>
    /// Switches items between time and value kinds when the dimension type changes. A snapshot is
    /// iterated because items are removed from and added to the working list, and changing a List
    /// during its own foreach throws InvalidOperationException.
    /// </summary>
    private void OnAxisDimensionPaneDimensionTypeChanged(object sender, EventArgs eventArgs)
    {
        List<AxisPropertiesItem> items = new List<AxisPropertiesItem>(m_axisPropertiesItems);

        // seriesdimension became time

        if (m_pane.AxisDimensionPane.DimensionType.Equals(SeriesDimensionType.Time))
        {
            // replace all value axis properties items to time axis properties items
            foreach (ValueAxisPropertiesItem item in items.OfType<ValueAxisPropertiesItem>())
            {
                // Series ids, position group, scale modes and linked flag carry over into the
                // replacement item.
                IEnumerable<Guid> seriesIds = item.SeriesIds;
                // Replacement items are appended, so after a switch they come after any items that
                // were not replaced.
                m_axisPropertiesItems.Remove(item);
                TimeAxisPropertiesItem newItem = new TimeAxisPropertiesItem(m_plotPropertiesController, m_plot.PlotViewModel.PlotModel, item.AxisPositionGroup,
                                                                            item.MinScaleMode, item.MaxScaleMode, item.MinMaxLinked, seriesIds,
                                                                            m_pane.AxisDimensionPane.DimensionType);

                // Manual bounds are seeded from the global time range, falling back to the current
                // local time for both min and max.
                if (newItem.MinScaleMode == ScaleMode.Manual)
                {
                    newItem.ManualRange.Min = m_plot.PlotViewModel.GlobalTimeRange != null ? m_plot.PlotViewModel.GlobalTimeRange.Min : DateTime.Now;
                }
                if (newItem.MaxScaleMode == ScaleMode.Manual)
                {
                    newItem.ManualRange.Max = m_plot.PlotViewModel.GlobalTimeRange != null ? m_plot.PlotViewModel.GlobalTimeRange.Max : DateTime.Now;
                }
                m_axisPropertiesItems.Add(newItem);
            }
        }
        // seriesdimension was time
        else
        {
            // replace all time axis properties items to value axis properties items
            foreach (TimeAxisPropertiesItem item in items.OfType<TimeAxisPropertiesItem>())
            {
                // Full display ranges are gathered from the plot series whose ids belong to this
                // item, for the newly chosen dimension.
                IEnumerable<Guid> seriesIds = item.SeriesIds;
                // The Cast throws if a selected dimension is not an ISeriesDimensionFloat.
                // Dimensions without a full display range are skipped.
                var dimensions = m_plot.PlotViewModel.PlotModel.DataSeries
                                       .Where(s => seriesIds.Contains(s.Id))
                                       .Select(s => s[m_pane.AxisDimensionPane.DimensionType])
                                       .Cast<ISeriesDimensionFloat>().Where(d => d.FullDisplayRange != null)
                                       .Select(d => new SeriesDimensionFullDisplayRangeInfo(d));

                // The time item is replaced by a value item built with the same group, scale
                // modes, linked flag and series ids.
                m_axisPropertiesItems.Remove(item);
                m_axisPropertiesItems.Add(new ValueAxisPropertiesItem(m_plotPropertiesController, m_plot.PlotViewModel.PlotModel, item.AxisPositionGroup,
                                                                      item.MinScaleMode, item.MaxScaleMode, item.MinMaxLinked, seriesIds,
                                                                      m_pane.AxisDimensionPane.DimensionType, dimensions));
            }
            // set the physical quantity based on the first dimension type found
            PhysicalQuantity physicalQuantity = m_pane.AxisDimensionPane.DimensionType.PhysicalQuantities.Single();
            // The quantity read just above uses PhysicalQuantities.Single(), which throws unless
            // the new dimension type lists exactly one. Every value item, old and new, gets that
            // quantity and its default unit.
            foreach (ValueAxisPropertiesItem item in m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>())
            {
                item.PhysicalQuantity = physicalQuantity;
                item.Unit = physicalQuantity.DefaultUnit;
            }

            // Waveform items come from the snapshot and are updated in place rather than replaced.
            foreach (WaveformXAxisPropertiesItem item in items.OfType<WaveformXAxisPropertiesItem>())
            {
                item.SeriesDimensionType = m_pane.AxisDimensionPane.DimensionType;
                // For Pole, EightRevolutions bounds fall back to Auto, matching SetRangePane
                // hiding that option for Pole.
                if (m_pane.AxisDimensionPane.DimensionType.Equals(SeriesDimensionType.Pole))
                {
                    if (item.MinScaleMode == ScaleMode.EightRevolutions)
                    {
                        item.MinScaleMode = ScaleMode.Auto;
                    }
                    if (item.MaxScaleMode == ScaleMode.EightRevolutions)
                    {
                        item.MaxScaleMode = ScaleMode.Auto;
                    }
                }
            }
        }
        // Rebuilds the range sub-pane from the updated list; it throws if the list now mixes item
        // kinds.
        SetRangePane();
    }

    /// <summary>
    /// Copies the dimension pane's unit to every value item and then rebuilds the range sub-pane so
    /// that the shown bounds follow the new unit.
    /// </summary>
    private void OnAxisDimensionPaneUnitChanged(object sender, EventArgs eventArgs)
    {
        foreach (ValueAxisPropertiesItem item in m_axisPropertiesItems.OfType<ValueAxisPropertiesItem>())
        {
            item.Unit = m_pane.AxisDimensionPane.Unit;
        }

        SetRangePane();
    }
}
