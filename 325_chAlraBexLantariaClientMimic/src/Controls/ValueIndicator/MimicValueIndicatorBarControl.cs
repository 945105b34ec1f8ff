/*
 * Draws a horizontal bar indicator for one numeric value using two Nevron chart controls: a main
 * chart that fills the control and a thin severity strip docked at the bottom. The main chart
 * shows the value as a single bar clamped to the model's range, with optional min and max peak
 * lines and a borderless callout holding the formatted text. The strip draws no bar; its colored
 * axis sections show the severity bands. The constructor builds every chart object, and SetModel
 * subscribes to the model's PropertyChanged. Each change is then routed by property name to update
 * the axis views, bar value and color, label, peak lines or visibility. The label and change
 * handlers read _model directly, so SetModel must be called before any model event or RefreshLabel
 * call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.BaselineSelector;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;

using Nevron.Chart;
using Nevron.Chart.WinForm;
using Nevron.Chart.Windows;
using Nevron.GraphicsCore;

using ValueType = ch.AlraBex.Lantaria.Client.Mimic.Controls.BaselineSelector.ValueType;

// resharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator
{
    public class MimicValueIndicatorBarControl : UserControl
    {
        private NChartControl                   _chartControl;
        private NChartControl                   _severityChartControl;
        private NChart                          _mainBarChart;
        private NChart                          _severityBarChart;
        /// <summary>
        /// Each peak is drawn as a pair at the same value: a 3-wide black "outer" line and a 1-wide
        /// inner line added after it, so the thin line appears framed by the wider one.
        /// </summary>
        private NAxisConstLine                  _minPeakIndicator;
        private NAxisConstLine                  _maxPeakIndicator;
        private NAxisConstLine                  _minPeakIndicatorOuter;
        private NAxisConstLine                  _maxPeakIndicatorOuter;
        private NAxis                           _mainBarAxis;
        private NAxis                           _severityBarAxis;
        private NBarSeries                      _barSeries;
        private NRectangularCallout             _valueCallout;
        /// <summary>
        /// Stays null until the model raises "FixedAlarmColor"; while it is null, RefreshBarColor
        /// leaves the bar fill as it is.
        /// </summary>
        private NColorFillStyle                 _fixedColorStyle;

        /// <summary>
        /// Null until SetModel; PostInitializeMainBar runs before that and falls back to a default
        /// color.
        /// </summary>
        private MimicValueIndicatorModel        _model;

        public MimicValueIndicator ValueIndicator { get; set; }
        
        public MimicValueIndicatorBarControl()
        {
            this.InitializeComponent();
            this.PostInitializeComponent();

            // Double buffering with all painting in WM_PAINT reduces flicker when the bar and
            // callout are redrawn on each value change.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }
        
        /// <summary>
        /// A NaN value replaces the number with a status text: Data shows "no association",
        /// Baseline shows "no baseline", and Delta shows "no association" only when a current
        /// baseline exists. Any other value type leaves the text unchanged. Otherwise peaks are
        /// added only when their Show flags are set and the type is not Baseline. With fixed
        /// decimals they also require the MinMax to belong to the bound data item; with Automatic
        /// the flags alone decide.
        /// </summary>
        public void RefreshLabel()
        {
            if (float.IsNaN(_model.Value))
            {
                switch (_model.ValueType)
                {
                    case ValueType.Data:
                        _valueCallout.Text = Properties.Resources.MimicValueIndicator_NoAssociation;
                        break;
                    case ValueType.Delta:
                        _valueCallout.Text = _model.HasCurrentBaseline ? Properties.Resources.MimicValueIndicator_NoAssociation : Properties.Resources.MimicValueIndicator_NoBaseline;
                        break;
                    case ValueType.Baseline:
                        _valueCallout.Text = Properties.Resources.MimicValueIndicator_NoBaseline;
                        break;
                }
                return;
            }
            var showMin = _model.ShowMinPeakValue && _model.ValueType != ValueType.Baseline;
            var showMax = _model.ShowMaxPeakValue && _model.ValueType != ValueType.Baseline;
            var min = _model.MinMax.Begin;
            var max = _model.MinMax.End;
            string text;
            
            if (_model.Decimals != Decimals.Automatic)
            {
                var value = _model.Value;
                // Peaks are appended only when the stored MinMax was computed for this same data
                // item, matched by entity id.
                if (_model.DataItem != null && _model.MinMaxId == _model.DataItem.EntityIdentifier.Id)
                {
                    text = GetFormattedValue(value, showMin, min, showMax, max);
                }
                else
                {
                    text = GetFormattedValue(value);
                }
            }
            else
            {
                var value = _model.Value;
                var finalDimension = _model.FinalDimension;
                text = GetFormattedValue(value, showMin, min, showMax, max);
            }
            _valueCallout.Text = text;
        }
        
        /// <summary>
        /// Only stores the model and subscribes; nothing is redrawn here, so the display follows
        /// the model from its next PropertyChanged event on.
        /// </summary>
        public void SetModel(MimicValueIndicatorModel model)
        {
            _model = model;
            model.PropertyChanged += HandleModelPropertyChange;
        }
        
        /// <summary>
        /// Hides or shows the whole strip and also toggles back-wall drawing of every section on
        /// the strip's Y axis, including the infinite white background.
        /// </summary>
        public void ShowSeverityBarChart(bool show)
        {
            _severityChartControl.Visible = show;
            foreach (var sectionObj in _severityBarChart.Axis(StandardAxis.PrimaryY).ScaleConfigurator.Sections)
            {
                var nScaleSectionStyle = (NScaleSectionStyle)sectionObj;
                nScaleSectionStyle.SetShowAtWall(ChartWallType.Back, show);
            }
        }
        
        /// <summary>
        /// One interactivity style instance is shared by the main bar series, the main Y axis, the
        /// severity series and the severity Y axis. Severity Series[0] is the series added in
        /// PostInitializeSeverityBar.
        /// </summary>
        public void SetToolTipText(string text)
        {
            var nInteractivityStyle = new NInteractivityStyle
            {
                Tooltip = { Text = text }
            };

            _chartControl.InteractivityStyle.Tooltip.Text = text;
            _mainBarChart.Axis(StandardAxis.PrimaryY).InteractivityStyle = nInteractivityStyle;
            _barSeries.InteractivityStyle = nInteractivityStyle;

            _severityChartControl.InteractivityStyle.Tooltip.Text = text;
            _severityBarChart.Series[0].InteractivityStyle = nInteractivityStyle;
            _severityBarChart.Axis(StandardAxis.PrimaryY).InteractivityStyle = nInteractivityStyle;
        }

        /// <summary>
        /// The chart controls and the fixed fill style are released first, then designer components
        /// only when disposing is true, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _chartControl?.Dispose();
            _severityChartControl?.Dispose();
            _fixedColorStyle?.Dispose();

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates both chart controls, adds them to Controls, and takes each control's first chart
        /// as the one to configure. The main bar setup must run before _valueCallout is made
        /// visible and before Series[0] is touched, because it creates both. The strip is shown by
        /// default after its axis is configured.
        /// </summary>
        private void PostInitializeComponent()
        {
            _chartControl = new NChartControl
            {
                AutoRefresh = false,
                BackColor = SystemColors.Control,
                Dock = DockStyle.Fill,
                InputKeys = new Keys[0],
                Location = new Point(0, 0),
                Name = "chartControl",
                Size = new Size(294, 52),
                TabIndex = 0
            };
            _severityChartControl = new NChartControl
            {
                AutoRefresh = false,
                BackColor = SystemColors.Control,
                Dock = DockStyle.Bottom,
                InputKeys = new Keys[0],
                Location = new Point(0, 52),
                Name = "severityChartControl",
                Size = new Size(294, 10),
                TabIndex = 1
            };

            // add chart control to form
            Controls.Add(_chartControl);
            Controls.Add(_severityChartControl);

            _severityChartControl.AutoRefresh = true;
            _chartControl.AutoRefresh = true;

            _mainBarChart = _chartControl.Charts[0];
            PostInitializeChart(_mainBarChart);

            _severityBarChart = _severityChartControl.Charts[0];
            PostInitializeChart(_severityBarChart);

            this.PostInitializeMainBar();
            this.PostInitializeSeverityBar();
            this.ShowSeverityBarChart(true);

            _valueCallout.Visible = true;

            if (_mainBarChart.Series != null)
            {
                _mainBarChart.Series[0].Visible = true;
            }
        }

        /// <summary>
        /// HorizontalLeft makes the bar grow horizontally. The chart fills 100% of its panel, and
        /// both axes are hidden so only the bar, sections and lines are drawn.
        /// </summary>
        private static void PostInitializeChart(NChart chart)
        {   
            chart.SetPredefinedChartStyle(PredefinedChartStyle.HorizontalLeft);

            chart.Size = new NSizeL(new NLength(100, NRelativeUnit.ParentPercentage), new NLength(100, NRelativeUnit.ParentPercentage));
            chart.ContentAlignment = ContentAlignment.MiddleCenter;
            chart.BoundsMode = BoundsMode.Stretch;
            chart.DockMode = PanelDockMode.Fill;
            chart.Location = new NPointL(new NLength(0, NRelativeUnit.ParentPercentage), new NLength(0, NRelativeUnit.ParentPercentage));

            chart.Axis(StandardAxis.PrimaryY).Visible = false;
            chart.Axis(StandardAxis.PrimaryX).Visible = false;
        }

        /// <summary>
        /// The strip has a series only so the axis has data to host sections. Its values are
        /// cleared, so no bar appears and only the colored sections added by SetSeverityRanges
        /// show. The 0..100 view holds until a "Range" change replaces it.
        /// </summary>
        private void PostInitializeSeverityBar()
        {           
            var severitySerie = (NBarSeries)_severityBarChart.Series.Add(SeriesType.Bar);
            severitySerie.Legend.Mode = SeriesLegendMode.None;

            _severityBarAxis = _severityBarChart.Axis(StandardAxis.PrimaryY);
            _severityBarAxis.View = new NRangeAxisView(new NRange1DD(0, 100));
            var scaleConfigurator = (NStandardScaleConfigurator)_severityBarAxis.ScaleConfigurator;
            scaleConfigurator.MinorGridStyle.SetShowAtWall(ChartWallType.Back, false);
            scaleConfigurator.MajorGridStyle.SetShowAtWall(ChartWallType.Back, false);

            if (_severityBarChart.Series.Count > 0)
            {
                ((NBarSeries)_severityBarChart.Series[0]).Values.Clear();
            }
            scaleConfigurator.ViewRangeInflateMode = ScaleViewRangeInflateMode.Logical;

            // The tooltip tool lets the control show the tooltip text assigned in SetToolTipText.
            _severityChartControl.Controller.Tools.Add(new NTooltipTool());
        }
        /// <summary>
        /// Builds the main bar, its axis view, the value callout and the four peak lines. The bar
        /// starts with a placeholder value of 50, which the first "Value" change replaces.
        /// </summary>
        private void PostInitializeMainBar()
        {
            // Add a Bar series
            _barSeries = (NBarSeries)_mainBarChart.Series.Add(SeriesType.Bar);
            _barSeries.MultiBarMode = MultiBarMode.Series;
            _barSeries.Name = "Barra";
            // Called from the constructor, before SetModel can run, so _model is null here and the
            // bar starts AliceBlue.
            _barSeries.FillStyle = new NColorFillStyle(_model == null ? Color.AliceBlue : _model.FixedAlarmColor);
            _barSeries.DataLabelStyle.Format = "F2";

            // Set some sample values
            _barSeries.Values.FillFromEnumerable(new[] { 50f });

            // No gap and full width let the single bar fill the whole thickness of the chart.
            _barSeries.GapPercent = 0;
            _barSeries.WidthPercent = 100;
            _barSeries.Legend.Mode = SeriesLegendMode.None;
            _barSeries.DataLabelStyle.Visible = false;
            _mainBarAxis = _mainBarChart.Axis(StandardAxis.PrimaryY);
            // Default 0..100 view until the model raises "Range".
            _mainBarAxis.View = new NRangeAxisView(new NRange1DD(0, 100));
            var scaleConfigurator = (NStandardScaleConfigurator)_mainBarAxis.ScaleConfigurator;
            scaleConfigurator.MinorGridStyle.SetShowAtWall(ChartWallType.Back, false);
            scaleConfigurator.MajorGridStyle.SetShowAtWall(ChartWallType.Back, false);                        
            scaleConfigurator.ViewRangeInflateMode = ScaleViewRangeInflateMode.Logical;

            // Zero arrow length and transparent fill and stroke make the callout look like plain
            // text anchored at the chart's model origin; it reads NoData until the first label
            // refresh.
            _valueCallout = new NRectangularCallout
            {
                ArrowLength = new NLength(0, NRelativeUnit.ParentPercentage),                
                FillStyle = new NColorFillStyle(Color.FromArgb(0, Color.White)),
                UseAutomaticSize = true,
                Orientation = 225,
                Anchor = new NModelPointAnchor(_mainBarChart, new NVector3DF(0, 0, 0)),                
                Text = Properties.Resources.NoData,
                StrokeStyle = new NStrokeStyle(KnownArgbColorValue.Transparent)
            };
            _chartControl.Panels.Add(_valueCallout);

            // The X axis runs across the bar's thickness and serves as the reference axis that
            // limits how far each peak line extends.
            var axisSecundario = _mainBarChart.Axis(StandardAxis.PrimaryX);

            _minPeakIndicatorOuter = _mainBarAxis.ConstLines.Add();
            // Min lines span X 0.25..0.50 and max lines span -0.25..-0.50, so the two markers sit
            // on opposite halves of the bar and stay apart even when min equals max.
            _minPeakIndicatorOuter.ReferenceRanges.Add(new NReferenceAxisRange(axisSecundario, 0.25, 0.50));
            _minPeakIndicatorOuter.StrokeStyle.Color = Color.Black;
            _minPeakIndicatorOuter.StrokeStyle.Width = new NLength(3);
            _minPeakIndicatorOuter.Value = 0;

            _maxPeakIndicatorOuter = _mainBarAxis.ConstLines.Add();
            _maxPeakIndicatorOuter.ReferenceRanges.Add(new NReferenceAxisRange(axisSecundario, -0.25, -0.50));
            _maxPeakIndicatorOuter.StrokeStyle.Color = Color.Black;
            _maxPeakIndicatorOuter.StrokeStyle.Width = new NLength(3);
            _maxPeakIndicatorOuter.Value = 0;

            _minPeakIndicator = _mainBarAxis.ConstLines.Add();
            _minPeakIndicator.ReferenceRanges.Add(new NReferenceAxisRange(axisSecundario, 0.25, 0.50));
            _minPeakIndicator.StrokeStyle.Color = Color.White;
            _minPeakIndicator.StrokeStyle.Width = new NLength(1);
            _minPeakIndicator.Value = 0;

            _maxPeakIndicator = _mainBarAxis.ConstLines.Add();
            _maxPeakIndicator.ReferenceRanges.Add(new NReferenceAxisRange(axisSecundario, -0.25, -0.50));
            _maxPeakIndicator.StrokeStyle.Color = Color.White;
            _maxPeakIndicator.StrokeStyle.Width = new NLength(1);
            _maxPeakIndicator.Value = 0;

            // Peak lines start hidden; "Value" and the Show*PeakValue changes decide later
            // visibility.
            ShowMinPeakIndicator(false);
            ShowMaxPeakIndicator(false);

            // A white background section under the bar covers any view range.
            CreateInfiniteWhiteSection(scaleConfigurator, true);
            _chartControl.Controller.Tools.Add(new NTooltipTool());
        }

        /// <summary>
        /// The section spans negative to positive infinity, so it covers whatever view the axis
        /// has. Callers add it before the colored severity sections.
        /// </summary>
        private static void CreateInfiniteWhiteSection(NStandardScaleConfigurator scaleConfigurator, bool show)
        {
            var sectionStyle = new NScaleSectionStyle
            {
                Range = new NRange1DD(double.NegativeInfinity, double.PositiveInfinity),
                RangeFillStyle = new NColorFillStyle(Color.White)
            };
            sectionStyle.SetShowAtWall(ChartWallType.Back, show);
            scaleConfigurator.Sections.Add(sectionStyle);
        }
        /// <summary>
        /// With a fixed color, or with no severity ranges, the bar uses _fixedColorStyle. It
        /// returns early if that style was never created or is already applied. Otherwise a new
        /// fill is built from the severity band containing the current value.
        /// </summary>
        private void RefreshBarColor()
        {
            if (_model.UseFixedAlarmColor || _model.SeverityRanges == null || _model.SeverityRanges.Count == 0)
            {
                if (_fixedColorStyle == null || Equals(_barSeries.FillStyle, _fixedColorStyle))
                {
                    return;
                }
                // resharper disable once PossibleNullReferenceException
                _barSeries.FillStyle = _fixedColorStyle;
                return;
            }
            _barSeries.FillStyle = new NColorFillStyle(GetColorFromSeverityRange(_model.Value));
        }

        /// <summary>
        /// Bands are half-open [Low, High), and the first match in list order wins. With bands
        /// [0,50) and [50,100), a value of 50 maps to the second band and 100 matches neither,
        /// giving White. NaN also yields White because every comparison is false.
        /// </summary>
        private Color GetColorFromSeverityRange(float value)
        {
            if (_model.SeverityRanges == null)
            {
                return Color.White;
            }
            foreach (var range in _model.SeverityRanges.Where(range => value < range.High && value >= range.Low))
            {
                return range.Color;
            }
            return Color.White;
        }

        /// <summary>
        /// Rebuilds the strip's sections from scratch: the white infinite section first, then one
        /// colored section per band, each shown on the back wall according to ShowSeverityLevels.
        /// </summary>
        private void SetSeverityRanges()
        {
            var severityRanges = _model.SeverityRanges;
            var numericScaleConfigurator = (NNumericScaleConfigurator)_severityBarChart.Axis(StandardAxis.PrimaryY).ScaleConfigurator;
            numericScaleConfigurator.Sections.Clear();

            CreateInfiniteWhiteSection(numericScaleConfigurator, _model.ShowSeverityLevels);

            if (severityRanges != null && severityRanges.Any())
            {
                foreach (var severityRange in severityRanges)
                {
                    // When the model range has nonzero length, each band is clipped to it; with
                    // Range 0..80 and a band 50..100, the section becomes 50..80.
                    var inRange = _model.Range.GetLength() != 0;
                    // if model's range is 0 then we are using independent values. Don't restrict values
                    var includeRange = inRange ?
                        new NRange1DD(Math.Max(_model.Range.Begin, severityRange.Low), Math.Min(_model.Range.End, severityRange.High)) :
                        new NRange1DD(severityRange.Low, severityRange.High);
                    var sectionStyle = new NScaleSectionStyle
                    {
                        Range = includeRange,
                        RangeFillStyle = new NColorFillStyle(severityRange.Color)
                    };
                    sectionStyle.SetShowAtWall(ChartWallType.Back, _model.ShowSeverityLevels);
                    numericScaleConfigurator.Sections.Add(sectionStyle);
                }
            }
        }


        /// <summary>
        /// DecimalPlaces -1 means no fixed count and selects the default "E" or "G" format.
        /// Otherwise the count is built into the specifier: 2 gives "{0:F2}", turning 3.14159 into
        /// "3.14", or "{0:E2}", giving "3.14E+000". string.Format uses the current culture's
        /// decimal separator.
        /// </summary>
        private string GetFormattedValue(float value)
        {
            string format;
            if (_model.DecimalPlaces != -1)
            {
                format = _model.UseScientificFormat ? "{0:E" + _model.DecimalPlaces + "}" : "{0:F" + _model.DecimalPlaces + "}";
            }
            else
            {
                format = _model.UseScientificFormat ? "{0:E}" : "{0:G}";
            }

            return string.Format(format, value);
        }

        /// <summary>
        /// Once the handle exists, the change is queued to the UI thread with BeginInvoke and this
        /// method returns at once. Before that it runs synchronously on the raising thread.
        /// </summary>
        private void HandleModelPropertyChange(object sender, PropertyChangedEventArgs e)
        {
            if (IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(()=> ProcessPropertyChange(e)));
            }
            else
            {
                ProcessPropertyChange(e);
            }
        }
        /// <summary>
        /// Property names are matched as literal strings; any other name is ignored.
        /// </summary>
        private void ProcessPropertyChange(PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SeverityRanges":
                    SetSeverityRanges();
                    break;
                case "Range":
                    // The strip shares the main axis view, so severity sections line up with the
                    // bar's scale.
                    _mainBarAxis.View = new NRangeAxisView(new NRange1DD(_model.Range.Begin, _model.Range.End));
                    _severityBarAxis.View = _mainBarAxis.View;
                    break;
                case "Value":
                    // On each new value the bar is redrawn with the clamped value, recolored and
                    // relabeled, and peak visibility is reapplied.
                    if (_barSeries != null)
                    {
                        _barSeries.Values.Clear();
                        _barSeries.Values.Add(GetLimitedValueForBar());
                        RefreshBarColor();
                        RefreshLabel();

                        ShowMinPeakIndicator(_model.ShowMinPeakValue && _model.ValueType != ValueType.Baseline);
                        ShowMaxPeakIndicator(_model.ShowMaxPeakValue && _model.ValueType != ValueType.Baseline);
                    }
                    break;


                case "ShowSeverityLevels":
                    // The strip is also hidden for Delta values, even when severity levels are on.
                    ShowSeverityBarChart(_model.ShowSeverityLevels && _model.ValueType != ValueType.Delta);
                    break;

                case "ShowMinPeakValue":
                    ShowMinPeakIndicator(_model.ShowMinPeakValue && _model.ValueType != ValueType.Baseline);
                    break;

                case "ShowMaxPeakValue":
                    ShowMaxPeakIndicator(_model.ShowMaxPeakValue && _model.ValueType != ValueType.Baseline);
                    break;

                case "ShowBar":
                    _mainBarChart.Series[0].Visible = _model.ShowBar;
                    break;
                case "ShowValue":
                    _valueCallout.Visible = _model.ShowValue;
                    break;
                case "FixedAlarmColor":
                    // Only stores the new style; it reaches the bar at the next "Value" change
                    // through RefreshBarColor.
                    _fixedColorStyle = new NColorFillStyle(_model.FixedAlarmColor);
                    break;
                case "MinMax":
                    // Peak lines move only when the MinMax belongs to the bound data item. The
                    // inner lines take the severity color of their own value, and the label is
                    // refreshed either way.
                    if (_model.DataItem != null && _model.MinMaxId == _model.DataItem.EntityIdentifier.Id)
                    {
                        _minPeakIndicatorOuter.Value = _model.MinMax.Begin;
                        _minPeakIndicator.Value = _model.MinMax.Begin;
                        _minPeakIndicator.StrokeStyle.Color = GetColorFromSeverityRange(_model.MinMax.Begin);
                        _maxPeakIndicatorOuter.Value = _model.MinMax.End;
                        _maxPeakIndicator.Value = _model.MinMax.End;
                        _maxPeakIndicator.StrokeStyle.Color = GetColorFromSeverityRange(_model.MinMax.End);
                    }
                    RefreshLabel();
                    break;
            }
        }
        /// <summary>
        /// Clamps to the model range so the bar never leaves the axis view. With Range 0..100, 130
        /// gives 100 and -5 gives 0. NaN passes through because both comparisons are false.
        /// </summary>
        private float GetLimitedValueForBar()
        {
            if (_model.Value > _model.Range.End)
            {
                return _model.Range.End;
            }
            return _model.Value < _model.Range.Begin ? _model.Range.Begin : _model.Value;
        }

        /// <summary>
        /// Both lines of the pair are toggled on the right and back walls together so the outline
        /// and inner line never show apart.
        /// </summary>
        private void ShowMinPeakIndicator(bool show)
        {
            _minPeakIndicator.SetShowAtWall(ChartWallType.Right, show);
            _minPeakIndicator.SetShowAtWall(ChartWallType.Back, show);

            _minPeakIndicatorOuter.SetShowAtWall(ChartWallType.Right, show);
            _minPeakIndicatorOuter.SetShowAtWall(ChartWallType.Back, show);
        }
        private void ShowMaxPeakIndicator(bool show)
        {
            _maxPeakIndicator.SetShowAtWall(ChartWallType.Right, show);
            _maxPeakIndicator.SetShowAtWall(ChartWallType.Back, show);

            _maxPeakIndicatorOuter.SetShowAtWall(ChartWallType.Right, show);
            _maxPeakIndicatorOuter.SetShowAtWall(ChartWallType.Back, show);
        }

        /// <summary>
        /// Each number goes through the single-value formatter, then into the resource format
        /// string with arguments in the order value, min, max. When neither peak is requested, the
        /// plain value is returned.
        /// </summary>
        private string GetFormattedValue(float value, bool showMin, float min, bool showMax, float max)
        {
            string text;

            if (showMin & showMax)
            {
                text = string.Format(Properties.Resources.MimicValueIndicator_ValueWithMinAndMaxFormat, GetFormattedValue(value), GetFormattedValue(min), GetFormattedValue(max));
            }
            else if (showMin)
            {
                text = string.Format(Properties.Resources.MimicValueIndicator_ValueWithMinFormat, GetFormattedValue(value), GetFormattedValue(min));
            }
            else if (showMax)
            {
                text = string.Format(Properties.Resources.MimicValueIndicator_ValueWithMaxFormat, GetFormattedValue(value), GetFormattedValue(max));
            }
            else
            {
                text = GetFormattedValue(value);
            }

            return text;
        }
        
        /// <summary>
        /// Keeps the callout text in step with the control's font family and size while preserving
        /// the callout's current font style, such as bold or italic.
        /// </summary>
        private void OnFontChanged(object sender, EventArgs e)
        {
            _valueCallout.TextStyle = new NTextStyle(new Font(Font.FontFamily, Font.Size, _valueCallout.TextStyle.FontStyle.Style));
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Sets the fixed 294x62 size used by the chart control layout and hooks FontChanged so the
        /// callout follows font changes.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MimicValueIndicatorBarControl));
            SuspendLayout();

            AutoScaleMode = AutoScaleMode.None;
            Name = "MimicValueIndicatorBar";
            Size = new Size(294, 62);
            FontChanged += OnFontChanged;

            ResumeLayout(false);
        }

        #endregion
    }
}
