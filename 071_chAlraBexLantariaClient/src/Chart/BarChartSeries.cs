/*
 * Shows one bar of a bar chart for a single data dimension, passing its value, label text, color
 * and alarm bands to an adapter made by the adapter factory. The constructor builds the style,
 * creates the adapter, sets the first value pair and alarm bands, and then subscribes to
 * dimension, chart and adapter events. Dispose removes those subscriptions before it disposes the
 * adapter. Each change event re-sends only what it affects: value and label, X position, color, or
 * alarm bands. Hovering the bar forces its label on even when the chart hides labels, and
 * baseline-mode and slow-roll changes throw.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;

namespace ch.AlraBex.Lantaria.Client.Chart
{
  public class BarChartSeries : ChartSeries
  {
    #region Constants
    /// <summary>
    /// Suffix appended to the label text when the value mode is EngineeringUnits.
    /// </summary>
    private const string FDR_UNIT = "%";
    #endregion
    #region Fields
    private readonly IBarChartSeriesAdapter _adapter;
    /// <summary>
    /// Set while the pointer is over the bar; GetLabelText then builds text even when
    /// BarChart.ShowLabels is false.
    /// </summary>
    private bool _forceShowLabel;
    /// <summary>
    /// Kept so that Dispose can unsubscribe RangeChanged from the same axis instance it subscribed
    /// to.
    /// </summary>
    private ValueAxis _yAxis;
    #endregion
    #region Properties
    /// <summary>
    /// The bar's X position is the display index of the single data.
    /// </summary>
    public int BarIndex => SingleDataDimension.SingleData.DisplayIndex;

    public override Chart Chart => BarChart;

    public override IChartSeriesAdapter ChartSeriesAdapter => _adapter;

    public BarChart BarChart { get; }

    public SingleDataDimension SingleDataDimension { get; }

    public override bool Visible
    {
      get => SingleDataDimension.SingleData.Visible;
      set
      {
        // Only a different value is written to the single data; assigning the current value does
        // nothing.
        if (value.Equals(SingleDataDimension.SingleData.Visible))
          return;

        SingleDataDimension.SingleData.Visible = value;
      }
    }

    public override bool Selected
    {
      get => SingleDataDimension.SingleData.Selected;
      set
      {
        if (value.Equals(SingleDataDimension.SingleData.Selected))
          return;

        SingleDataDimension.SingleData.Selected = value;
      }
    }

    public BarChartSeriesStyle Style { get; }
    #endregion
    #region Constructors
    public BarChartSeries(BarChart barChart, SingleData singleData, ChartSeriesBaselineMode baselineMode) : base(singleData, baselineMode)
    {
      BarChart = barChart;
      SingleDataDimension = singleData.Dimension;
      // The first color follows BarChart.ColorMode at construction; later changes arrive through
      // the color event handlers.
      Style = new BarChartSeriesStyle(this, GetBarColor());

      _adapter = ChartSeriesAdapterFactoryManager.Instance.CreateChartSeriesAdapter<IBarChartSeriesAdapter>(singleData.DataSeries, this);

      // With no valid value the bar gets NaN and no label; _forceShowLabel is still false here, so
      // a label appears only if the chart shows labels.
      if (SingleDataDimension.TryGetValue(out float value))
        _adapter.SetValuePair(BarIndex, value, GetLabelText());
      else
        _adapter.SetValuePair(BarIndex, float.NaN, null);

      // Subscriptions come last, after the adapter holds its first value and alarm bands.
      InitializeFixedLimitsAlarm();

      RegisterBarDataDimensionEvents();
      RegisterBarChartEvents();
      RegisterAdapterEvents();
    }
    #endregion
    #region BaseClass overrides
    public override void HandleApplySlowRollCompensationChanged()
    {
      // Bar series have no slow-roll handling, so any call throws.
      throw new NotSupportedException();
    }

    public override void Dispose()
    {
      // Unsubscribing before the adapter is disposed keeps handlers from calling into a disposed
      // adapter.
      UnregisterAdapterEvents();
      UnregisterBarDataDimensionEvents();
      UnregisterBarChartEvents();

      _adapter.Dispose();

      base.Dispose();
    }

    protected override void HandleBaselineModeChanged()
    {
      throw new NotSupportedException();
    }
    #endregion
    #region Event Registration
    /// <summary>
    /// Rebuilds the alarm bands from the fixed-limits alarm in the current unit and value mode.
    /// With no alarm, existing bands are left as they are. It runs again on unit, rectifier,
    /// angle-convention, value-mode and axis-range changes.
    /// </summary>
    private void InitializeFixedLimitsAlarm()
    {
      IFixedLimitsAlarm fixedLimitsAlarm = SingleDataDimension.FixedLimitsAlarm;

      if (fixedLimitsAlarm == null)
        return;

      var alarmRegions = FixedLimitsAlarmHelper.GetAlarmRegionsForFixedLimitAlarm(fixedLimitsAlarm, SingleDataDimension.Unit, SingleDataDimension.ValueMode, SingleDataDimension);
      _adapter.InitializeAlarmRange(alarmRegions, BarChart.ShowAlarmLimits);
    }

    private void RegisterBarDataDimensionEvents()
    {
      SingleDataDimension.ValueChanged += OnSingleDataDimensionValueChanged;
      SingleDataDimension.UnitChanged += OnSingleDataDimensionUnitChanged;
      SingleDataDimension.RectifierChanged += OnSingleDataDimensionRectifierChanged;
      SingleDataDimension.AngleConventionChanged += OnSingleDataDimensionAngleConventionChanged;
      SingleDataDimension.DecimalPlacesChanged += OnSingleDataDimensionDecimalPlacesChanged;
      SingleDataDimension.ValueModeChanged += OnSingleDataDimensionValueModeChanged;
      SingleDataDimension.SingleData.VisibleStateChanged += OnSingleDataVisibleStateChanged;
      SingleDataDimension.SingleData.SelectedStateChanged += OnSingleDataSelectedStateChanged;
      SingleDataDimension.SingleData.DisplayIndexChanged += OnSingleDataDisplayIndexChanged;
      SingleDataDimension.SingleData.DataSeries.ColorChanged += OnBarChartSeriesColorChanged;
      // The dimension's axis must be a ValueAxis; otherwise the cast throws InvalidCastException.
      _yAxis = (ValueAxis)SingleDataDimension.Axis;
      // Axis range changes rebuild the alarm bands through InitializeFixedLimitsAlarm.
      _yAxis.RangeChanged += OnYAxisRangeChanged;
    }

    private void UnregisterBarDataDimensionEvents()
    {
      SingleDataDimension.ValueChanged -= OnSingleDataDimensionValueChanged;
      SingleDataDimension.UnitChanged -= OnSingleDataDimensionUnitChanged;
      SingleDataDimension.RectifierChanged -= OnSingleDataDimensionRectifierChanged;
      SingleDataDimension.AngleConventionChanged -= OnSingleDataDimensionAngleConventionChanged;
      SingleDataDimension.DecimalPlacesChanged -= OnSingleDataDimensionDecimalPlacesChanged;
      SingleDataDimension.ValueModeChanged -= OnSingleDataDimensionValueModeChanged;
      SingleDataDimension.SingleData.VisibleStateChanged -= OnSingleDataVisibleStateChanged;
      SingleDataDimension.SingleData.SelectedStateChanged -= OnSingleDataSelectedStateChanged;
      SingleDataDimension.SingleData.DisplayIndexChanged -= OnSingleDataDisplayIndexChanged;
      SingleDataDimension.SingleData.DataSeries.ColorChanged -= OnBarChartSeriesColorChanged;
      _yAxis.RangeChanged -= OnYAxisRangeChanged;
      _yAxis = null;
    }

    private void RegisterBarChartEvents()
    {
      BarChart.ShowLabelsChanged += OnBarChartShowLabelsChanged;
      BarChart.ShowAlarmLimitsChanged += OnBarChartShowAlarmLimitsChanged;
      BarChart.BarColorModeChanged += OnBarChartBarColorModeChanged;
      BarChart.CustomBarColorChanged += OnBarChartCustomBarColorChanged;
    }

    private void UnregisterBarChartEvents()
    {
      BarChart.ShowLabelsChanged -= OnBarChartShowLabelsChanged;
      BarChart.ShowAlarmLimitsChanged -= OnBarChartShowAlarmLimitsChanged;
      BarChart.BarColorModeChanged -= OnBarChartBarColorModeChanged;
      BarChart.CustomBarColorChanged -= OnBarChartCustomBarColorChanged;
    }

    private void RegisterAdapterEvents()
    {
      _adapter.MouseEnter += OnAdapterMouseEnter;
      _adapter.MouseLeave += OnAdapterMouseLeave;
    }

    private void UnregisterAdapterEvents()
    {
      _adapter.MouseEnter -= OnAdapterMouseEnter;
      _adapter.MouseLeave -= OnAdapterMouseLeave;
    }
    #endregion
    #region Methods
    /// <summary>
    /// Unlike the constructor, this sends only the Y value and the label; the X position is updated
    /// separately when the display index changes.
    /// </summary>
    private void SetYValueAndLabelText()
    {
      if (SingleDataDimension.TryGetValue(out float value))
        _adapter.SetYValue(value, GetLabelText());
      else
        _adapter.SetYValue(float.NaN, null);
    }

    private string GetLabelText()
    {
      // Text is built only when the chart shows labels or the bar is hovered; otherwise the result
      // is null.
      if (!BarChart.ShowLabels && !_forceShowLabel)
        return null;

      if (!SingleDataDimension.TryGetValue(out float value))
        return null;

      // Any mode other than EngineeringUnits is formatted by SeriesTextHelper with the dimension's
      // unit and on-data-point index mode; EngineeringUnits gives the value formatted with
      // DecimalPlaces followed by "%".
      if (!SingleDataDimension.ValueMode.Equals(ValueMode.EngineeringUnits))
        return SeriesTextHelper.GetFloatValueText(value, SingleDataDimension.Unit, SingleDataDimension.SeriesDimensionFloat, IndexMode.OnDataPoint, true, true, false, AxisDisplayScale.Linear);

      return ValueTextHelper.GetText(value, SingleDataDimension.DecimalPlaces) + FDR_UNIT;
    }

    private Color GetBarColor()
    {
      // Picks the color from BarChart.ColorMode: the series color, the color of the single data's
      // severity level, or the chart's custom color; any other mode throws NotSupportedException.
      return BarChart.ColorMode switch
      {
        ColorMode.Series => SingleDataDimension.SeriesDimension.Series.Color,
        ColorMode.AlarmLevel => SingleDataDimension.SingleData.SeverityLevel.GetColor(),
        ColorMode.Custom => BarChart.CustomBarColor,
        _ => throw new NotSupportedException($"Unexpected ColorMode: {BarChart.ColorMode}")
      };
    }
    #endregion
    #region Event Handling
    private void OnSingleDataDimensionValueChanged(object sender, EventArgs eventArgs)
    {
      SetYValueAndLabelText();

      // In AlarmLevel mode the bar color comes from the severity level, so it is read again on
      // every value change.
      if (BarChart.ColorMode == ColorMode.AlarmLevel)
        Style.BarColor = GetBarColor();
    }

    private void OnSingleDataDimensionUnitChanged(object sender, EventArgs eventArgs)
    {
      SetYValueAndLabelText();
      // Unit and value mode, together with the dimension itself, are passed to
      // GetAlarmRegionsForFixedLimitAlarm, so this handler and the rectifier, angle-convention and
      // value-mode handlers rebuild the alarm bands after refreshing the value and label.
      InitializeFixedLimitsAlarm();
    }

    private void OnSingleDataDimensionRectifierChanged(object sender, EventArgs eventArgs)
    {
      SetYValueAndLabelText();
      InitializeFixedLimitsAlarm();
    }

    private void OnSingleDataDimensionAngleConventionChanged(object sender, EventArgs eventArgs)
    {
      SetYValueAndLabelText();
      InitializeFixedLimitsAlarm();
    }

    private void OnSingleDataDimensionDecimalPlacesChanged(object sender, EventArgs eventArgs)
    {
      // Decimal places affect only the label text, so the alarm bands are left as they are.
      SetYValueAndLabelText();
    }

    private void OnSingleDataDimensionValueModeChanged(object sender, EventArgs eventArgs)
    {
      SetYValueAndLabelText();
      InitializeFixedLimitsAlarm();
    }

    private void OnSingleDataVisibleStateChanged(object sender, EventArgs eventArgs)
    {
      // From here on, handlers throw ObjectDisposedException if an event still arrives after
      // Dispose.
      if (IsDisposed)
        throw new ObjectDisposedException(GetType().Name);

      NotifyVisibleStateChanged();
    }

    private void OnSingleDataSelectedStateChanged(object sender, EventArgs eventArgs)
    {
      if (IsDisposed)
        throw new ObjectDisposedException(GetType().Name);

      NotifySelectedStateChanged();
    }

    private void OnSingleDataDisplayIndexChanged(SingleData singleData, EventArgs args)
    {
      if (IsDisposed)
        throw new ObjectDisposedException(GetType().Name);

      // Only X moves; the value and label stay as they are.
      _adapter.SetXValue(BarIndex);
    }

    private void OnBarChartShowLabelsChanged(Cartesian2DChart chart, EventArgs args)
    {
      if (IsDisposed)
        throw new ObjectDisposedException(GetType().Name);

      SetYValueAndLabelText();
    }

    private void OnBarChartShowAlarmLimitsChanged(BarChart sender, EventArgs args)
    {
      if (IsDisposed)
        throw new ObjectDisposedException(GetType().Name);

      // Only the visibility of the existing bands changes; the bands are not rebuilt.
      _adapter.SetAlarmLimitsVisibility(BarChart.ShowAlarmLimits);
    }

    private void OnBarChartBarColorModeChanged(BarChart barChart, EventArgs args)
    {
      if (IsDisposed)
        throw new ObjectDisposedException(GetType().Name);

      Style.BarColor = GetBarColor();
    }

    private void OnBarChartCustomBarColorChanged(BarChart sender, EventArgs args)
    {
      if (IsDisposed)
        throw new ObjectDisposedException(GetType().Name);

      // The custom color matters only in Custom mode; other modes ignore this event.
      if (BarChart.ColorMode == ColorMode.Custom)
        Style.BarColor = GetBarColor();
    }

    private void OnBarChartSeriesColorChanged(IDataSeries sender, EventArgs args)
    {
      if (IsDisposed)
        throw new ObjectDisposedException(GetType().Name);

      // Series color changes matter only in Series mode.
      if (BarChart.ColorMode == ColorMode.Series)
        Style.BarColor = GetBarColor();
    }

    private void OnYAxisRangeChanged(object sender, EventArgs eventArgs)
    {
      if (IsDisposed)
        throw new ObjectDisposedException(GetType().Name);

      InitializeFixedLimitsAlarm();
    }

    private void OnAdapterMouseEnter(IBarChartSeriesAdapter sender, EventArgs args)
    {
      if (IsDisposed)
        throw new ObjectDisposedException(GetType().Name);

      // The flag is set before the refresh because GetLabelText reads it, so hovering shows the
      // label even when chart labels are off.
      _forceShowLabel = true;
      SetYValueAndLabelText();
    }

    private void OnAdapterMouseLeave(IBarChartSeriesAdapter sender, EventArgs args)
    {
      if (IsDisposed)
        throw new ObjectDisposedException(GetType().Name);

      // Clearing the flag and refreshing removes the label again unless the chart shows labels.
      _forceShowLabel = false;
      SetYValueAndLabelText();
    }
    #endregion
  }
}
