/*
 * Draws a preview chart of a fixed-limits alarm's thresholds, with one step-line series for each
 * enabled limit. BindParameters clears the chart, stores the alarm in m_alarm and picks one of
 * three drawing modes: adaptive-monitoring bands when those are enabled, otherwise the trip
 * multiplier when that is enabled, otherwise flat lines. Each mode's helper reads m_alarm, builds
 * a series coloured by severity, adds it to the chart and then adjusts the axes. Plus limits are
 * drawn solid and minus limits dashed.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using DevExpress.Utils;
using DevExpress.XtraCharts;

/// <summary>
/// A WinForms user control holding a single chart; the only state it keeps is the alarm last bound.
/// </summary>
public class DmsXtranFixedLimitsAlarmPreview : UserControl
{
    /// <summary>
    /// The alarm last passed to BindParameters. Every helper reads its entity, limits and
    /// adaptive-monitoring settings, so it must be set before any helper runs.
    /// </summary>
    private DmsXtranFixedLimitsAlarmBase m_alarm;
    private IContainer components;
    /// <summary>
    /// The one chart, docked to fill the control. Its series are cleared and rebuilt on each bind.
    /// </summary>
    private ChartControl m_chartMain;

    public DmsXtranFixedLimitsAlarmPreview()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Rebuilds the chart for the given alarm. The branches are exclusive: adaptive monitoring
    /// takes precedence over the trip multiplier, and the trip multiplier over plain limits. In
    /// each branch the limits are visited as danger plus, alarm plus, alarm minus, then danger
    /// minus, and each enabled limit adds one series. Danger limits take the Severity4 colour and
    /// name, and alarm limits take Severity3.
    /// </summary>
    public void BindParameters(DmsXtranFixedLimitsAlarmBase alarm)
    {
        // Cleared first so that a second bind replaces the earlier series instead of adding to
        // them.
        m_chartMain.Series.Clear();
        this.m_alarm = alarm;
        if (!this.m_alarm.AdaptiveMonitoringDisabled)
        {
            // The final true marks a plus limit; the helper uses it to decide whether to multiply
            // or divide by the coefficient.
            if (!this.m_alarm.DangerPlusLimit.IsDisabled)
                this.AddAdaptiveMonitoringLimitsToChart(this.m_alarm.DangerPlusLimit.Limit, SeverityLevel.Severity4, string.Format(StringTable.Get(99318), m_alarm.Entity.GetSeverityName(SeverityLevel.Severity4, false)), DashStyle.Solid, true);
            if (!this.m_alarm.AlarmPlusLimit.IsDisabled)
                this.AddAdaptiveMonitoringLimitsToChart(this.m_alarm.AlarmPlusLimit.Limit, SeverityLevel.Severity3, string.Format(StringTable.Get(99318), m_alarm.Entity.GetSeverityName(SeverityLevel.Severity3, false)), DashStyle.Solid, true);
            if (!this.m_alarm.AlarmMinusLimit.IsDisabled)
                this.AddAdaptiveMonitoringLimitsToChart(this.m_alarm.AlarmMinusLimit.Limit, SeverityLevel.Severity3, string.Format(StringTable.Get(99293), m_alarm.Entity.GetSeverityName(SeverityLevel.Severity3, false)), DashStyle.Dash, false);
            // Returning here only skips the last limit, because nothing follows it in this branch.
            if (this.m_alarm.DangerMinusLimit.IsDisabled)
                return;
            this.AddAdaptiveMonitoringLimitsToChart(this.m_alarm.DangerMinusLimit.Limit, SeverityLevel.Severity4, string.Format(StringTable.Get(99293), m_alarm.Entity.GetSeverityName(SeverityLevel.Severity4, false)), DashStyle.Dash, false);
        }
        else if (!this.m_alarm.TripMultiplierDisabled)
        {
            if (!this.m_alarm.DangerPlusLimit.IsDisabled)
                this.AddTripMultiplierToChart(this.m_alarm.DangerPlusLimit.Limit, SeverityLevel.Severity4, string.Format(StringTable.Get(99318), m_alarm.Entity.GetSeverityName(SeverityLevel.Severity4, false)), DashStyle.Solid, true);
            if (!this.m_alarm.AlarmPlusLimit.IsDisabled)
                this.AddTripMultiplierToChart(this.m_alarm.AlarmPlusLimit.Limit, SeverityLevel.Severity3, string.Format(StringTable.Get(99318), m_alarm.Entity.GetSeverityName(SeverityLevel.Severity3, false)), DashStyle.Solid, true);
            if (!this.m_alarm.AlarmMinusLimit.IsDisabled)
                this.AddTripMultiplierToChart(this.m_alarm.AlarmMinusLimit.Limit, SeverityLevel.Severity3, string.Format(StringTable.Get(99293), m_alarm.Entity.GetSeverityName(SeverityLevel.Severity3, false)), DashStyle.Dash, false);
            if (this.m_alarm.DangerMinusLimit.IsDisabled)
                return;
            this.AddTripMultiplierToChart(this.m_alarm.DangerMinusLimit.Limit, SeverityLevel.Severity4, string.Format(StringTable.Get(99293), m_alarm.Entity.GetSeverityName(SeverityLevel.Severity4, false)), DashStyle.Dash, false);
        }
        else
        {
            if (!this.m_alarm.DangerPlusLimit.IsDisabled)
                this.AddLimitToChart(this.m_alarm.DangerPlusLimit.Limit, SeverityLevel.Severity4, string.Format(StringTable.Get(99318), m_alarm.Entity.GetSeverityName(SeverityLevel.Severity4, false)), DashStyle.Solid);
            if (!this.m_alarm.AlarmPlusLimit.IsDisabled)
                this.AddLimitToChart(this.m_alarm.AlarmPlusLimit.Limit, SeverityLevel.Severity3, string.Format(StringTable.Get(99318), m_alarm.Entity.GetSeverityName(SeverityLevel.Severity3, false)), DashStyle.Solid);
            if (!this.m_alarm.AlarmMinusLimit.IsDisabled)
                this.AddLimitToChart(this.m_alarm.AlarmMinusLimit.Limit, SeverityLevel.Severity3, string.Format(StringTable.Get(99293), m_alarm.Entity.GetSeverityName(SeverityLevel.Severity3, false)), DashStyle.Dash);
            if (this.m_alarm.DangerMinusLimit.IsDisabled)
                return;
            this.AddLimitToChart(this.m_alarm.DangerMinusLimit.Limit, SeverityLevel.Severity4, string.Format(StringTable.Get(99293), m_alarm.Entity.GetSeverityName(SeverityLevel.Severity4, false)), DashStyle.Dash);
        }
    }

    /// <summary>
    /// Draws one limit as a step line across the adaptive-monitoring bands. The argument is the
    /// band input in reference units, and the value is the limit scaled by each band's coefficient.
    /// Axis labels mark each band start and the upper limit on X, and the scaled limits on Y.
    /// </summary>
    private void AddAdaptiveMonitoringLimitsToChart(PhysicalValue limitValue, SeverityLevel level, string limitName, DashStyle dashStyle, bool invert)
    {
        StepLineSeriesView stepLineSeriesView = new StepLineSeriesView();
        stepLineSeriesView.MarkerVisibility = DefaultBoolean.False;
        stepLineSeriesView.Color = m_alarm.Entity.GetSeverityColor(level);
        stepLineSeriesView.LineStyle.DashStyle = dashStyle;
        Series series1 = new Series();
        series1.View = stepLineSeriesView;
        series1.ArgumentScaleType = ScaleType.Numerical;
        series1.LabelsVisibility = DefaultBoolean.False;
        series1.LegendText = limitName;
        Series series2 = series1;
        // Bands are sorted by LowerLimit, so the first is the lowest and both loops below walk the
        // bands in ascending order.
        List<DmsXtranAdaptiveMonitoringLimit> list = Enumerable.OrderBy<DmsXtranAdaptiveMonitoringLimit, PhysicalValue>(m_alarm.AdaptiveMonitoringLimits, l => l.LowerLimit).ToList<DmsXtranAdaptiveMonitoringLimit>();
        DmsXtranAdaptiveMonitoringLimit adaptiveMonitoringLimit;
        // With no bands, the margin points and both loops are skipped, and the series gets only
        // the upper-limit point.
        if ((adaptiveMonitoringLimit = Enumerable.FirstOrDefault<DmsXtranAdaptiveMonitoringLimit>(list)) != null)
        {
            // The margin is half of the average band width and extends the line past both ends.
            // Example: upper limit 100, lowest lower limit 20 and four bands give (100 - 20) / 4 /
            // 2 = 10, so the unscaled limit is drawn at 10 and at 110.
            float margin = (this.m_alarm.AdaptiveMonitoringUpperLimit.ConvertToReference().Value - adaptiveMonitoringLimit.LowerLimit.ConvertToReference().Value) / Enumerable.Count<DmsXtranAdaptiveMonitoringLimit>(list) / 2f;
            // Both end arguments are built in the reference unit and converted to the limit's
            // unit, then converted back when plotted, so every X value ends up in reference units.
            PhysicalValue physicalValue1 = new PhysicalValue(adaptiveMonitoringLimit.LowerLimit.ConvertToReference().Value - margin, adaptiveMonitoringLimit.LowerLimit.Unit.ReferenceUnit, true).ConvertTo(adaptiveMonitoringLimit.LowerLimit.Unit);
            PhysicalValue physicalValue2 = new PhysicalValue(this.m_alarm.AdaptiveMonitoringUpperLimit.ConvertToReference().Value + margin, adaptiveMonitoringLimit.LowerLimit.Unit.ReferenceUnit, true).ConvertTo(adaptiveMonitoringLimit.LowerLimit.Unit);
            series2.Points.Add(new SeriesPoint((double) physicalValue1.ConvertToReference().Value, new double[1]
            {
                 limitValue.ConvertToReference().Value
            }));
            series2.Points.Add(new SeriesPoint((double) physicalValue2.ConvertToReference().Value, new double[1]
            {
                 limitValue.ConvertToReference().Value
            }));
        }
        // Each band start gets the limit times a factor. For a plus limit (invert true), a
        // positive limit is multiplied by the coefficient and a negative one divided by it; a
        // minus limit does the opposite. With a coefficient above 1, a plus limit therefore always
        // moves up and a minus limit down. Example: plus limit 5 with coefficient 2 gives 10,
        // while plus limit -5 gives -2.5.
        foreach (DmsXtranAdaptiveMonitoringLimit adaptiveMonitoringLimit1 in list)
        {
            float factor;
            if (invert)
            {
                // The reciprocal is taken in decimal, so a Coefficient of zero throws
                // DivideByZeroException.
                factor = limitValue.ConvertToReference().Value > 0f ? (float) adaptiveMonitoringLimit1.Coefficient : (float) (decimal.One / adaptiveMonitoringLimit1.Coefficient);
            }
            else
            {
                factor = limitValue.ConvertToReference().Value < 0f ? (float) adaptiveMonitoringLimit1.Coefficient : (float) (decimal.One / adaptiveMonitoringLimit1.Coefficient);
            }
            series2.Points.Add(new SeriesPoint((double) adaptiveMonitoringLimit1.LowerLimit.ConvertToReference().Value, new double[1]
            {
                 limitValue.ConvertToReference().Value * factor
            }));
        }
        // The line returns to the unscaled limit at the adaptive-monitoring upper limit.
        series2.Points.Add(new SeriesPoint((double) this.m_alarm.AdaptiveMonitoringUpperLimit.ConvertToReference().Value, new double[1]
        {
             limitValue.ConvertToReference().Value
        }));
        this.m_chartMain.Series.Add(series2);
        // A second pass over the bands recomputes the same factor to place axis labels: each
        // band's lower limit on X and the scaled limit on Y.
        foreach (DmsXtranAdaptiveMonitoringLimit adaptiveMonitoringLimit2 in list)
        {
            float factor;
            if (invert)
            {
                factor = limitValue.ConvertToReference().Value > 0f ? (float) adaptiveMonitoringLimit2.Coefficient : (float) (decimal.One / adaptiveMonitoringLimit2.Coefficient);
            }
            else
            {
                factor = limitValue.ConvertToReference().Value < 0f ? (float) adaptiveMonitoringLimit2.Coefficient : (float) (decimal.One / adaptiveMonitoringLimit2.Coefficient);
            }
            // These axes are the chart diagram's axes, shared by all series, so the labels from
            // every limit collect on the same two axes.
            stepLineSeriesView.AxisX.CustomLabels.Add(new CustomAxisLabel(adaptiveMonitoringLimit2.LowerLimit.ToString(), (double) adaptiveMonitoringLimit2.LowerLimit.ConvertToReference().Value));
            // The label text scales the limit in its display unit, while its position scales the
            // reference value, so the text sits at the height that was plotted.
            stepLineSeriesView.AxisY.CustomLabels.Add(new CustomAxisLabel(new PhysicalValue(limitValue.Value * factor, this.m_alarm.AlarmMinusLimit.Limit.Unit, true).ToString(), (double) (limitValue.ConvertToReference().Value * factor)));
        }
        stepLineSeriesView.AxisX.CustomLabels.Add(new CustomAxisLabel(m_alarm.AdaptiveMonitoringUpperLimit.ToString(), (double) this.m_alarm.AdaptiveMonitoringUpperLimit.ConvertToReference().Value));
        stepLineSeriesView.AxisY.CustomLabels.Add(new CustomAxisLabel(limitValue.ToString(), (double) limitValue.ConvertToReference().Value));
        // Automatic side margins are turned off on X, so the margin points added above set the
        // visible ends of the line.
        stepLineSeriesView.AxisX.WholeRange.AutoSideMargins = false;
        stepLineSeriesView.AxisX.Tickmarks.MinorVisible = false;
        stepLineSeriesView.AxisY.Tickmarks.MinorVisible = false;
        stepLineSeriesView.AxisX.Title.Visibility = DefaultBoolean.True;
        // The X title is the adaptive-monitoring input's hardware hierarchy string, and Y is
        // titled with the alarm entity's name.
        stepLineSeriesView.AxisX.Title.Text = m_alarm.AdaptiveMonitoringInput.DataEntity.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out IEnumerable<IConfigurationNode> _, false, null, null);
        stepLineSeriesView.AxisY.Title.Visibility = DefaultBoolean.True;
        stepLineSeriesView.AxisY.Title.Text = m_alarm.Entity.Name;
    }

    /// <summary>
    /// Draws one limit before and after the trip multiplier, on an X axis of fixed positions 0 to
    /// 4. Points 0 and 1 hold the limit, points 2 to 4 hold the scaled limit, and the step line
    /// jumps between 1 and 2. The factor rule matches the adaptive helper, with TripMultiplier in
    /// place of a band coefficient. Example: plus limit 8 with multiplier 1.5 steps from 8 to 12.
    /// </summary>
    private void AddTripMultiplierToChart(PhysicalValue limitValue, SeverityLevel level, string limitName, DashStyle dashStyle, bool invert)
    {
        StepLineSeriesView stepLineSeriesView = new StepLineSeriesView();
        stepLineSeriesView.MarkerVisibility = DefaultBoolean.False;
        stepLineSeriesView.Color = m_alarm.Entity.GetSeverityColor(level);
        stepLineSeriesView.LineStyle.DashStyle = dashStyle;
        Series series = new Series();
        series.View = stepLineSeriesView;
        series.ArgumentScaleType = ScaleType.Numerical;
        series.LabelsVisibility = DefaultBoolean.False;
        series.LegendText = limitName;
        float factor;
        if (invert)
        {
            factor = limitValue.ConvertToReference().Value > 0f ? (float) this.m_alarm.TripMultiplier : (float) (decimal.One / this.m_alarm.TripMultiplier);
        }
        else
        {
            factor = limitValue.ConvertToReference().Value < 0f ? (float) this.m_alarm.TripMultiplier : (float) (decimal.One / this.m_alarm.TripMultiplier);
        }
        series.Points.Add(new SeriesPoint(0, new double[1]
        {
             limitValue.ConvertToReference().Value
        }));
        series.Points.Add(new SeriesPoint(1, new double[1]
        {
             limitValue.ConvertToReference().Value
        }));
        series.Points.Add(new SeriesPoint(2, new double[1]
        {
             limitValue.ConvertToReference().Value * factor
        }));
        series.Points.Add(new SeriesPoint(3, new double[1]
        {
             limitValue.ConvertToReference().Value * factor
        }));
        series.Points.Add(new SeriesPoint(4, new double[1]
        {
             limitValue.ConvertToReference().Value * factor
        }));
        this.m_chartMain.Series.Add(series);
        // The off and on captions sit at 1 and 3, the middle of each flat stretch.
        stepLineSeriesView.AxisX.CustomLabels.Add(new CustomAxisLabel(Resources.TripMultiplierOff, 1.0));
        stepLineSeriesView.AxisX.CustomLabels.Add(new CustomAxisLabel(Resources.TripMultiplierOn, 3.0));
        stepLineSeriesView.AxisY.CustomLabels.Add(new CustomAxisLabel(limitValue.ToString(), (double) limitValue.ConvertToReference().Value));
        // The Y labels mark the limit and its scaled value; the text is in the limit's unit and
        // the position in reference units.
        stepLineSeriesView.AxisY.CustomLabels.Add(new CustomAxisLabel(new PhysicalValue(limitValue.Value * factor, limitValue.Unit, true).ToString(), (double) (limitValue.ConvertToReference().Value * factor)));
        stepLineSeriesView.AxisX.WholeRange.AutoSideMargins = false;
        stepLineSeriesView.AxisX.Tickmarks.MinorVisible = false;
        stepLineSeriesView.AxisY.Tickmarks.MinorVisible = false;
        stepLineSeriesView.AxisY.Title.Visibility = DefaultBoolean.True;
        stepLineSeriesView.AxisY.Title.Text = m_alarm.Entity.Name;
    }

    /// <summary>
    /// Draws an enabled limit as a flat line between X positions 0 and 1. The X axis is hidden
    /// because position carries no meaning here, and only the limit value is labelled on Y.
    /// </summary>
    private void AddLimitToChart(
        PhysicalValue limitValue,
        SeverityLevel level,
        string limitName,
        DashStyle dashStyle)
    {
        StepLineSeriesView stepLineSeriesView = new StepLineSeriesView();
        stepLineSeriesView.MarkerVisibility = DefaultBoolean.False;
        stepLineSeriesView.Color = m_alarm.Entity.GetSeverityColor(level);
        stepLineSeriesView.LineStyle.DashStyle = dashStyle;
        Series series = new Series();
        series.View = stepLineSeriesView;
        series.ArgumentScaleType = ScaleType.Numerical;
        series.LabelsVisibility = DefaultBoolean.False;
        series.LegendText = limitName;
        series.Points.Add(new SeriesPoint(0, new double[1]
        {
             limitValue.ConvertToReference().Value
        }));
        series.Points.Add(new SeriesPoint(1, new double[1]
        {
             limitValue.ConvertToReference().Value
        }));
        this.m_chartMain.Series.Add(series);
        stepLineSeriesView.AxisY.CustomLabels.Add(new CustomAxisLabel(limitValue.ToString(), (double) limitValue.ConvertToReference().Value));
        stepLineSeriesView.AxisX.WholeRange.AutoSideMargins = false;
        stepLineSeriesView.AxisX.Visibility = DefaultBoolean.False;
        stepLineSeriesView.AxisY.Title.Visibility = DefaultBoolean.True;
        stepLineSeriesView.AxisY.Title.Text = m_alarm.Entity.Name;
    }

    /// <summary>
    /// Only series may be selected; for any other chart element the selection is cancelled.
    /// </summary>
    private void OnChartObjectSelected(object sender, HotTrackEventArgs e)
    {
        e.Cancel = !(e.Object is Series);
    }

    /// <summary>
    /// Applies the same rule as selection to hover highlighting.
    /// </summary>
    private void OnChartObjectHotTracked(object sender, HotTrackEventArgs e)
    {
        e.Cancel = !(e.Object is Series);
    }

    /// <summary>
    /// Disposes the component container, when one exists, before the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Sets up the chart: diagram, axis fonts and titles, legend, colours, size, and the selection
    /// and hot-track handlers. It also adds a default series, which BindParameters clears.
    /// BeginInit and EndInit bracket the property changes, and layout stays suspended until the
    /// chart has been added.
    /// </summary>
    private void InitializeComponent()
    {
        XYDiagram xyDiagram = new XYDiagram();
        Series series = new Series();
        PointSeriesLabel pointSeriesLabel1 = new PointSeriesLabel();
        StepLineSeriesView stepLineSeriesView1 = new StepLineSeriesView();
        PointSeriesLabel pointSeriesLabel2 = new PointSeriesLabel();
        StepLineSeriesView stepLineSeriesView2 = new StepLineSeriesView();
        this.m_chartMain = new ChartControl();
        ((ISupportInitialize) this.m_chartMain).BeginInit();
        ((ISupportInitialize) xyDiagram).BeginInit();
        ((ISupportInitialize) series).BeginInit();
        ((ISupportInitialize) pointSeriesLabel1).BeginInit();
        ((ISupportInitialize) stepLineSeriesView1).BeginInit();
        ((ISupportInitialize) pointSeriesLabel2).BeginInit();
        ((ISupportInitialize) stepLineSeriesView2).BeginInit();
        this.SuspendLayout();
        this.m_chartMain.AppearanceName = StringTable.Get(101387);
        this.m_chartMain.BackColor = Color.FromArgb(224, 224, 224);
        xyDiagram.AxisX.WholeRange.AutoSideMargins = true;
        xyDiagram.AxisX.VisualRange.AutoSideMargins = true;
        xyDiagram.AxisX.Title.Font = new Font(StringTable.Get(100385), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        xyDiagram.AxisX.Title.Visibility = DefaultBoolean.True;
        xyDiagram.AxisX.VisibleInPanesSerializable = StringTable.Get(100376);
        xyDiagram.AxisY.WholeRange.AutoSideMargins = true;
        xyDiagram.AxisY.VisualRange.AutoSideMargins = true;
        xyDiagram.AxisY.Title.Font = new Font(StringTable.Get(100385), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        xyDiagram.AxisY.Title.Visibility = DefaultBoolean.True;
        xyDiagram.AxisY.VisibleInPanesSerializable = StringTable.Get(100376);
        xyDiagram.DefaultPane.BackColor = Color.DarkGray;
        this.m_chartMain.Diagram = xyDiagram;
        this.m_chartMain.Dock = DockStyle.Fill;
        m_chartMain.Legend.BackColor = Color.Transparent;
        m_chartMain.Legend.Border.Visibility = DefaultBoolean.False;
        this.m_chartMain.Location = new Point(0, 0);
        this.m_chartMain.Name = StringTable.Get(100366);
        this.m_chartMain.PaletteName = StringTable.Get(100465);
        this.m_chartMain.SelectionMode = ElementSelectionMode.Single;
        pointSeriesLabel1.LineVisibility = DefaultBoolean.True;
        series.Label = pointSeriesLabel1;
        series.Name = StringTable.Get(100441);
        series.View = stepLineSeriesView1;
        this.m_chartMain.SeriesSerializable = new Series[1] { series };
        pointSeriesLabel2.LineVisibility = DefaultBoolean.True;
        m_chartMain.SeriesTemplate.Label = pointSeriesLabel2;
        m_chartMain.SeriesTemplate.View = stepLineSeriesView2;
        this.m_chartMain.Size = new Size(470, 328);
        this.m_chartMain.TabIndex = 0;
        this.m_chartMain.CrosshairEnabled = DefaultBoolean.False;
        this.m_chartMain.ObjectSelected += new HotTrackEventHandler(this.OnChartObjectSelected);
        this.m_chartMain.ObjectHotTracked += new HotTrackEventHandler(this.OnChartObjectHotTracked);
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(m_chartMain);
        this.Name = StringTable.Get(100834);
        this.Size = new Size(470, 328);
        ((ISupportInitialize) xyDiagram).EndInit();
        ((ISupportInitialize) pointSeriesLabel1).EndInit();
        ((ISupportInitialize) stepLineSeriesView1).EndInit();
        ((ISupportInitialize) series).EndInit();
        ((ISupportInitialize) pointSeriesLabel2).EndInit();
        ((ISupportInitialize) stepLineSeriesView2).EndInit();
        ((ISupportInitialize) this.m_chartMain).EndInit();
        this.ResumeLayout(false);
    }
}
