/*
 * Turns one LightningChart polar axis into a single amplitude spoke of a spider chart. The
 * constructor accepts only a spider value axis and a spider chart. It then subscribes to their
 * title, show-title and data events and to the chart's size changes, and Dispose removes these
 * subscriptions before taking the polar axis out of the view and disposing it. Initialize builds
 * and adds the AxisPolar inside a begin/end update, applies the range and turns the spoke by its
 * index among the spider axes. The title's text and radial offset follow the model and the spoke's
 * pixel length.
 */
using System;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Titles;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning;

public class LightningPolarAmplitudeSpiderAxisAdapter : LightningPolarAmplitudeAxisAdapter
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningPolarAmplitudeSpiderAxisAdapter));
    /// <summary>
    /// Spoke with index 0 points at this angle; every later index subtracts one even step of 360
    /// divided by the axis count.
    /// </summary>
    private const int ANGLE_ORIGIN = 90;
    private readonly ChartSpiderValueAxis _chartSpiderValueAxis;
    private readonly SpiderChart _spiderChart;
    private string _title;

    /// <summary>
    /// Both points share the spoke's angle and differ only in amplitude, so mapping them to pixels
    /// gives the spoke's on-screen length.
    /// </summary>
    private IPointRound AxisStartPoint => new PointPolar(LightningAxisPolar.AngleOrigin, LightningAxisPolar.MinAmplitude);
    private IPointRound AxisEndPoint => new PointPolar(LightningAxisPolar.AngleOrigin, LightningAxisPolar.MaxAmplitude);
    private string Title
    {
        get => _title;
        // Pushes the text to the chart only when it really changes.
        set
        {
            if (_title == value) return;
            _title = value;
            UpdateAxisTitle();
        }
    }

    protected override bool ShowTitle => _chartSpiderValueAxis.ShowAxisTitle;

    /// <summary>
    /// The base constructor runs first with the chart's LightningChart; the type checks then throw
    /// NotSupportedException before any cast can fail.
    /// </summary>
    public LightningPolarAmplitudeSpiderAxisAdapter(ChartValueAxis chartAxis, Chart chart) : base(chartAxis, chart.ChartAdapter.GetLightningChart())
    {
        if (chartAxis is not ChartSpiderValueAxis)
            throw new NotSupportedException(nameof(ChartSpiderValueAxis));
        if (chart is not SpiderChart)
            throw new NotSupportedException(nameof(SpiderChart));
        _chartSpiderValueAxis = (ChartSpiderValueAxis)chartAxis;
        _spiderChart = (SpiderChart)chart;

        // Each group registered here is unregistered in Dispose.
        RegisterChartSpiderValueAxisEvents();
        RegisterChartEvents();
        RegisterLightningChartEvents();
    }

    public override void Initialize()
    {
        InvokeInChartControlWithBeginEndUpdate(() =>
        {
            var lightningAxisPolar = new AxisPolar(LightningChart.ViewPolar)
            {
                AutoFormatLabels = false,
                AngleOrigin = ANGLE_ORIGIN,
                AmplitudeLabelsVisible = _chartSpiderValueAxis.ShowAxisLabels,

                AllowScaling = false,
                AllowUserInteraction = true,
                AllowScrolling = false,

                //Angular axis properties 
                GridAngular =
                {
                    Visible = false
                },
                AngularLabelsVisible = false,
                AngularAxisCircleVisible = false,

                UsePreviousAxisDiameter = true,

                //Amplitude axis properties
                MajorGrid =
                {
                    LabelsColor = LigthningChartSettings.Default.GlobalAxisColor,
                    Visible = false
                },
                AxisThickness = 1,
                AntiAliasing = false,

                AngularTicksVisible = false,

                //Default settings
                Title =
                {
                    Text = string.Empty,
                    Color = LigthningChartSettings.Default.GlobalAxisColor,
                    Font = LightningChartHelper.GetDefaultFont(),

                    DistanceToAxis = 22,
                    RadialOffsetPercentage = 0,
                    RadialOffsetPixels = 0,

                    AllowDragging = false,
                    Highlight = Highlight.None,

                    Visible = true,
                    AllowUserInteraction = false,
                },
                AxisColor = LigthningChartSettings.Default.GlobalAxisColor,
                Units =
                {
                    Visible = false
                },

                MajorDivTickStyle =
                {
                    Alignment = Alignment.Center,
                    Color = LigthningChartSettings.Default.GlobalAxisColor,
                    Visible = true
                },
                MinorDivTickStyle =
                {
                    Visible = false
                },
                LabelsFont = LightningChartHelper.GetDefaultFont()
            };
            // Assigned before ApplyRange and RefreshAngles, because both read LightningAxisPolar
            // and RefreshAxisAngleAtOrigin does nothing while it is null.
            LightningAxisPolar = lightningAxisPolar;
            // Starts the amplitude labels at the units angle; RefreshAxisLabelAngles later sets
            // both to one common value.
            LightningAxisPolar.AmplitudeLabelsAngle = LightningAxisPolar.Units.Angle;
            LightningChart.ViewPolar.Axes.Add(LightningAxisPolar);
            _logger.Debug($"Add AxisPolar {LightningAxisPolar.GetHashCode()} to ViewPolar {LightningChart.ViewPolar.GetHashCode()}, Index:{AxisIndex}");
            ApplyRange();
            RefreshAngles();
        });
        base.Initialize();
        // Runs after the axis is in the view, since it maps axis values to pixels through
        // ValueToCoord.
        RefreshTitleLocation();
        ChartAdapter.HandleAxisAdapterInitialized(this);
    }

    public override void Dispose()
    {
        // The chart adapter is told about the teardown while the event handlers and the polar axis
        // are still in place.
        ChartAdapter.HandleBeforeAxisAdapterDisposed(this);
        UnregisterChartSpiderValueAxisEvents();
        UnregisterChartEvents();
        UnregisterLightningChartEvents();
        InvokeInChartControlWithBeginEndUpdate(() =>
        {
            LightningChart.ViewPolar.Axes.Remove(LightningAxisPolar);
            LightningAxisPolar.Dispose();
            _logger.Debug($"Dispose AxisPolar {LightningAxisPolar.GetHashCode()}, Title:{Title}");
        });
        base.Dispose();
    }

    protected override void UpdateAxisTitle()
    {
        // Skips the update when titles are hidden, when there is no title object, or when the text
        // already matches.
        if (!ShowTitle || LightningAxisPolar.Title == null || LightningAxisPolar.Title.Text == Title) return;
        InvokeInChartControlWithBeginEndUpdate(() => { LightningAxisPolar.Title.Text = Title; });
    }

    /// <summary>
    /// Places the title near the outer end of the spoke. The offset is textWidth/2 + axisLength -
    /// textWidth, that is, axisLength - textWidth/2. Example: a 200 px spoke and a 60 px title give
    /// 30 + 200 - 60 = 170. A 50 px spoke gives 20, which is then raised to the minimum of 30 plus
    /// SpiderChartMinTitleOffsetPixels. The int casts drop fractions.
    /// </summary>
    private void RefreshTitleLocation()
    {
        if (!ShowTitle || LightningAxisPolar.Title?.Text == null) return;
        var textSize = LightningChart.MeasureText(LightningAxisPolar.Title.Text, LightningAxisPolar.Title.Font);
        var start = LightningAxisPolar.ValueToCoord(AxisStartPoint, true);
        var end = LightningAxisPolar.ValueToCoord(AxisEndPoint, true);
        var textWidth = (double)textSize.X;
        var deltaX = start.X - end.X;
        var deltaY = start.Y - end.Y;
        var axisLength = Math.Sqrt(deltaX * deltaX + deltaY * deltaY);
        var textRadius = textWidth / 2;
        var radialOffset = (int)(textRadius + axisLength - textWidth);
        var titleMinDistanceToAmplitude = (int)(textRadius + LigthningChartSettings.Default.SpiderChartMinTitleOffsetPixels);
        if (radialOffset < titleMinDistanceToAmplitude)
        {
            radialOffset = titleMinDistanceToAmplitude;
        }
        // Writes only on change, so resize events that leave the length unchanged cost no chart
        // update.
        if (LightningAxisPolar.Title.RadialOffsetPixels != radialOffset)
        {
            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                LightningAxisPolar.Title.RadialOffsetPixels = radialOffset;
            });
        }
    }

    /// <summary>
    /// set AngleOrigin and label angles of this LightningAxisPolar according to its index among the spider chart axes
    /// </summary>
    private void RefreshAngles()
    {
        // Order matters: the label angle is computed from the AngleOrigin that
        // RefreshAxisAngleAtOrigin has just set.
        RefreshAxisAngleAtOrigin();
        RefreshAxisLabelAngles();
    }

    /// <summary>
    /// Label angle = (360 - AngleOrigin) - step * AxisIndex. When the origin was just set to 90 -
    /// step * AxisIndex, this gives 270 for every index. Example with 4 axes: index 0 gives 270 -
    /// 0, index 1 gives 360 - 90, and index 2 gives 450 - 180.
    /// </summary>
    private void RefreshAxisLabelAngles()
    {
        InvokeInChartControlWithBeginEndUpdate(() =>
        {
            // The count of spider axes sets the step, so both angles change whenever that count
            // changes.
            var axesCount = _spiderChart.SpiderChartAxes.Count();
            // If the spider chart has no axes, the label angles are left as they are, like in
            // RefreshAxisAngleAtOrigin.
            if (axesCount == 0) return;
            var angleStep = 360.0 / axesCount;

            var angularWidthOfChart = 360 - LightningAxisPolar.AngleOrigin;
            var angularOffsetForAxis = angleStep * AxisIndex;
            var finalAxisLabelAngle = angularWidthOfChart - angularOffsetForAxis;
            // Units angle and amplitude label angle are kept equal.
            LightningAxisPolar.Units.Angle = finalAxisLabelAngle;
            LightningAxisPolar.AmplitudeLabelsAngle = finalAxisLabelAngle;
        });
    }

    private void RefreshAxisAngleAtOrigin()
    {
        var axesCount = _spiderChart.SpiderChartAxes.Count();

        // With no axes, or before Initialize has created the polar axis, the origin stays
        // unchanged.
        if (axesCount > 0 && LightningAxisPolar != null)
        {
            var angleStep = 360.0 / axesCount;

            InvokeInChartControlWithBeginEndUpdate(() =>
            {
                // The origin moves by one even step per index, like the label angle. Example:
                // with 4 axes the step is 90, so index 1 gets an origin of 90 - 90 = 0 and
                // index 2 gets -90.
                LightningAxisPolar.AngleOrigin = ANGLE_ORIGIN - (AxisIndex * angleStep);
                
                _logger.Debug($"RefreshAngles: {Title}: New LightningAxisPoloar.AngleOrigin:{LightningAxisPolar.AngleOrigin}, AxisIndex:{AxisIndex} of AxesCount:{axesCount}, AngleStep:{angleStep}");
            });
            // Grid lines are refreshed outside the update block, after the new origin has been
            // applied.
            LightningChart.RefreshGridLines(ChartAdapter);
        }
    }

    private void RegisterChartSpiderValueAxisEvents()
    {
        _chartSpiderValueAxis.TitleChanged += OnChartSpiderValueAxisTitleChanged;
        _chartSpiderValueAxis.ShowTitleChanged += OnChartSpiderValueAxisShowTitleChanged;
    }

    private void UnregisterChartSpiderValueAxisEvents()
    {
        _chartSpiderValueAxis.TitleChanged -= OnChartSpiderValueAxisTitleChanged;
        _chartSpiderValueAxis.ShowTitleChanged -= OnChartSpiderValueAxisShowTitleChanged;
    }

    private void RegisterChartEvents()
    {
        _spiderChart.SingleDataAdded += OnSpiderChartSingleDataAdded;
        _spiderChart.SingleDataRemoved += OnSpiderChartSingleDataRemoved;
    }

    private void UnregisterChartEvents()
    {
        _spiderChart.SingleDataAdded -= OnSpiderChartSingleDataAdded;
        _spiderChart.SingleDataRemoved -= OnSpiderChartSingleDataRemoved;
    }

    private void RegisterLightningChartEvents()
    {
        LightningChart.SizeChanged += OnLightningChartSizeChanged;
    }

    private void UnregisterLightningChartEvents()
    {
        LightningChart.SizeChanged -= OnLightningChartSizeChanged;
    }

    private void OnChartSpiderValueAxisTitleChanged(ChartSpiderValueAxis sender, EventArgs<string> args)
    {
        // Title is set first, so UpdateAxisTitle has already written the new text when
        // RefreshTitleLocation measures it.
        Title = args.Data;
        RefreshTitleLocation();
    }

    /// <summary>
    /// Adding or removing data may change the spider axis count and thus the step, so both angles
    /// are recomputed.
    /// </summary>
    private void OnSpiderChartSingleDataAdded(SpiderChart spiderChart, EventArgs<SingleData> args)
    {
        RefreshAngles();
    }

    private void OnSpiderChartSingleDataRemoved(SpiderChart spiderChart, EventArgs<SingleData> args)
    {
        RefreshAngles();
    }

    private void OnChartSpiderValueAxisShowTitleChanged(ChartSpiderValueAxis sender, EventArgs<bool> args)
    {
        // Visibility is applied first, because RefreshTitleLocation returns early while titles are
        // hidden.
        RefreshShowAxisTitle();
        RefreshTitleLocation();
    }

    private void OnLightningChartSizeChanged(object sender, EventArgs e)
    {
        // A resize changes the spoke's pixel length, which the title offset depends on.
        RefreshTitleLocation();
    }
}
