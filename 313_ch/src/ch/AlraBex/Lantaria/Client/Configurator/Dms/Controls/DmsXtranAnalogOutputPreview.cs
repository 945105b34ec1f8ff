/*
 * Plots an analog output's transfer curve, with the physical quantity on X and the electrical
 * signal on Y, or shows a message instead when the configuration cannot be plotted. BindParameters
 * checks the output, stores it and calls UpdateChart. UpdateChart builds an ordered list of Point
 * objects from the hardware saturation limits and the configured electrical minimum and maximum,
 * deriving each X from its Y through CalculateXValue. DisplayPoint then adds each point to one of
 * three series: normal, low or high. It also adds custom axis labels. All three series share the
 * axes of the normal series' view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls {
    public class DmsXtranAnalogOutputPreview : UserControl {
        private const int NORMAL_RANGE_INDEX = 0;
        private const int LOW_RANGE_INDEX = 1;
        private const int HIGH_RANGE_INDEX = 2;

        private DmsXtranAnalogOutput m_analogOutput;
        private IContainer components;
        private ChartControl m_chartMain;
        private LabelControl m_labelControlErrorMessage;

        public DmsXtranAnalogOutputPreview() {
            InitializeComponent();

            m_chartMain.Dock = DockStyle.Fill;
            m_labelControlErrorMessage.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// The error label is shown by default, and only the fully valid branch swaps it for the
        /// chart, so m_analogOutput keeps its previous value when the input is rejected.
        /// </summary>
        public void BindParameters( DmsXtranAnalogOutput analogOutput ) {
            m_chartMain.Visible = false;
            m_labelControlErrorMessage.Visible = true;

            if ( analogOutput     == null ||
                 analogOutput.PhysicalQuantity   == null ||
                 analogOutput.ResultingOffset == null ||
                 analogOutput.ResultingSensitivityElectricalValue == null ) {
                m_labelControlErrorMessage.Text = Properties.Resources.AnalogOutput_ConfigurationNeeded;
            }
            else if ( analogOutput.Minimum.ConvertToReference().Value >= analogOutput.Maximum.ConvertToReference().Value ||
                      Math.Abs( analogOutput.ResultingSensitivityElectricalValue.Value ) < float.Epsilon ||
                      float.IsInfinity( analogOutput.ResultingSensitivityElectricalValue.Value ) ||
                      float.IsNaN( analogOutput.ResultingSensitivityElectricalValue.Value ) ||
                      float.IsInfinity( analogOutput.ResultingOffset.Value ) ||
                      float.IsNaN( analogOutput.ResultingOffset.Value ) ) {
                m_labelControlErrorMessage.Text = Properties.Resources.AnalogOutput_CurrentRangeInvalid;
            }
            else {
                m_chartMain.Visible = true;
                m_labelControlErrorMessage.Visible = false;
                m_analogOutput = analogOutput;
                UpdateChart();
            }
        }
        
        /// <summary>
        /// Points inside the hardware range are drawn in the Severity1 color, and the clipped low
        /// and high segments in the Severity0 color.
        /// </summary>
        private void OnLoad( object sender, EventArgs e ) {
            m_chartMain.Series[NORMAL_RANGE_INDEX].View.Color = SeverityLevel.Severity1.GetColor();
            m_chartMain.Series[LOW_RANGE_INDEX].View.Color    = SeverityLevel.Severity0.GetColor();
            m_chartMain.Series[HIGH_RANGE_INDEX].View.Color   = SeverityLevel.Severity0.GetColor();
        }

        /// <summary>
        /// Every point is held in reference units, and the display units apply only to label text,
        /// so the chart geometry is independent of the units the user chose.
        /// </summary>
        private void UpdateChart() {
            var lineSeriesView = (LineSeriesView)m_chartMain.Series[NORMAL_RANGE_INDEX].View;

            var points = new List<Point>();

            m_chartMain.Series[NORMAL_RANGE_INDEX].Points.Clear();
            m_chartMain.Series[LOW_RANGE_INDEX].Points.Clear();
            m_chartMain.Series[HIGH_RANGE_INDEX].Points.Clear();

            // The low and high series only receive points when HardwareOutputClipping is set, so
            // the legend would otherwise show empty entries.
            m_chartMain.Legend.Visibility = m_analogOutput.HardwareOutputClipping ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;

            lineSeriesView.AxisX.Title.Text = m_analogOutput.PhysicalQuantity.Name;
            lineSeriesView.AxisX.CustomLabels.Clear();
            lineSeriesView.AxisY.Title.Text = m_analogOutput.SignalTransmissionMode.GetPhysicalQuantity().Name;
            lineSeriesView.AxisY.CustomLabels.Clear();

            // When a hardware saturation level equals the configured electrical limit, the extra
            // labelled point is skipped, and point01 or point10 carries the labels instead.
            bool isDistinctMinimumPoint = !m_analogOutput.HardwareMinimumSaturationElectricalOutput.Equals(m_analogOutput.MinimumElectricalOutput);
            bool isDistinctMaximumPoint = !m_analogOutput.HardwareMaximumSaturationElectricalOutput.Equals(m_analogOutput.MaximumElectricalOutput);

            // point00 and point01 lie at the same coordinates; two copies let the low series end
            // and the normal series begin at the same spot. point10 and point11 do the same at the
            // high end.
            var point00             = new Point(m_analogOutput.HardwareMinimumSaturationElectricalOutput, false,                        true, true, CalculateXValue, m_analogOutput.PhysicalQuantity, m_analogOutput.HardwareOutputClipping ? LOW_RANGE_INDEX : NORMAL_RANGE_INDEX);
            var point01             = new Point(m_analogOutput.HardwareMinimumSaturationElectricalOutput, !isDistinctMinimumPoint,       !isDistinctMinimumPoint, true, CalculateXValue, m_analogOutput.PhysicalQuantity, NORMAL_RANGE_INDEX);
            var point10             = new Point(m_analogOutput.HardwareMaximumSaturationElectricalOutput, !isDistinctMaximumPoint,       !isDistinctMaximumPoint, true, CalculateXValue, m_analogOutput.PhysicalQuantity, NORMAL_RANGE_INDEX);
            var point11             = new Point(m_analogOutput.HardwareMaximumSaturationElectricalOutput, false,                        true, true, CalculateXValue, m_analogOutput.PhysicalQuantity, m_analogOutput.HardwareOutputClipping ? HIGH_RANGE_INDEX : NORMAL_RANGE_INDEX);

            // These points have the same coordinates as point00 and point11 but belong only to the
            // clipping series, giving each clipped segment its inner end point.
            var pointZeroLowLowLimit     = new Point(point00.Y, point00.X, false, true, true, m_analogOutput.HardwareOutputClipping ? LOW_RANGE_INDEX : NORMAL_RANGE_INDEX);
            var pointZeroHighHighLimit   = new Point(point11.Y, point11.X, false, true, true, m_analogOutput.HardwareOutputClipping ? HIGH_RANGE_INDEX : NORMAL_RANGE_INDEX);

            points.Add(pointZeroLowLowLimit);
            points.Add(point00);
            if ( isDistinctMinimumPoint ) {
                points.Add(new Point(m_analogOutput.MinimumElectricalOutput, true, true, true, CalculateXValue, m_analogOutput.PhysicalQuantity, NORMAL_RANGE_INDEX));
            }
            points.Add(point01);
            points.Add(point10);
            if ( isDistinctMaximumPoint ) {
                points.Add(new Point(m_analogOutput.MaximumElectricalOutput, true, true, true, CalculateXValue, m_analogOutput.PhysicalQuantity, NORMAL_RANGE_INDEX));
            }
            points.Add(point11);
            points.Add(pointZeroHighHighLimit);

            // Each end of the curve is extended by 20% of the X span, with Y held flat. For
            // example, first X 0 and last X 100 give extra points at -20 and 120. If X decreases
            // along the list, the span is negative and the extension still points outward.
            const float clampValue = 0.2f;
            var extrapoledMinimum = ( points.Last().X.Value - points.First().X.Value ) * clampValue;
            // The argument is evaluated before Insert runs, so points.First() still refers to
            // pointZeroLowLowLimit here.
            points.Insert(0, new Point(pointZeroLowLowLimit.Y, new PhysicalValue(points.First().X.Value - extrapoledMinimum, m_analogOutput.PhysicalQuantity.ReferenceUnit, true), false, false, true, m_analogOutput.HardwareOutputClipping ? LOW_RANGE_INDEX : NORMAL_RANGE_INDEX));
            points.Add(new Point(pointZeroHighHighLimit.Y,   new PhysicalValue(points.Last().X.Value  + extrapoledMinimum, m_analogOutput.PhysicalQuantity.ReferenceUnit, true), false, false, true, m_analogOutput.HardwareOutputClipping ? HIGH_RANGE_INDEX : NORMAL_RANGE_INDEX));

            foreach ( var point in points ) {
                if ( point.IsDisplayed ) {
                    Unit displayedXUnit, displayedYUnit;

                    switch ( m_analogOutput.OutputScalingMode ) {
                        case DmsXtranOutputScalingMode.SensitivityOffset:
                            displayedXUnit = m_analogOutput.SensitivityPhysicalUnit;
                            displayedYUnit = m_analogOutput.SensitivityElectricalValue.Unit;
                            break;
                        case DmsXtranOutputScalingMode.MinimumMaximum:
                            // The X label uses the unit of whichever configured limit, Minimum or
                            // Maximum, lies closer to the point, and a tie picks Maximum's unit.
                            displayedXUnit = Math.Abs( point.X.ConvertToReference().Value - m_analogOutput.Maximum.ConvertToReference().Value ) > Math.Abs( point.X.ConvertToReference().Value - m_analogOutput.Minimum.ConvertToReference().Value ) ? m_analogOutput.Minimum.Unit : m_analogOutput.Maximum.Unit;
                            displayedYUnit = m_analogOutput.MaximumElectricalOutput.Unit;
                            break;
                        default:
                            // Any scaling mode added later must get a case here, or the chart
                            // throws while drawing.
                            throw new NotSupportedException();
                    }
                    DisplayPoint( point, displayedXUnit, displayedYUnit );
                }
            }
        }

        /// <summary>
        /// Labels are placed at the point's reference-unit value but show its text converted to the
        /// display unit, using "00.###". For example, 4.5 becomes "04.5".
        /// </summary>
        private void DisplayPoint( Point point, Unit xDisplayUnit, Unit yDisplayUnit ) {
            var lineSeriesView = (LineSeriesView)m_chartMain.Series[NORMAL_RANGE_INDEX].View;
            m_chartMain.Series[point.SerieIndex].Points.Add(new SeriesPoint(point.X.Value, point.Y.Value));
            if ( point.ShowXLabel ) {
                lineSeriesView.AxisX.CustomLabels.Add( new CustomAxisLabel( point.X.ConvertTo( xDisplayUnit ).ToString( "00.###" ), (double)point.X.Value ) { Visible = true } );
            }
            if ( point.ShowYLabel ) {
                lineSeriesView.AxisY.CustomLabels.Add( new CustomAxisLabel( point.Y.ConvertTo( yDisplayUnit ).ToString( "00.###" ), (double)point.Y.Value ) { Visible = true } );
            }
        }

        /// <summary>
        /// Inverts y = offset + sensitivity per reference unit × x. With offset 0.004, sensitivity
        /// 0.0016 and a unit factor of 1, a y of 0.02 gives an x of 10.
        /// </summary>
        private float CalculateXValue( float yValue ) {
            return ( yValue - m_analogOutput.ResultingOffset.ConvertToReference().Value ) / ( m_analogOutput.ResultingSensitivityElectricalValue.ConvertToReference().Value / m_analogOutput.ResultingPhysicalUnit.ConvertToReference( 1f ) );
        }

        /// <summary>
        /// Standard designer disposal, which releases the components container when the control is
        /// disposed explicitly.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary>
        /// The series must be created in the order normal, low, high to match the index constants.
        /// The sample points placed here are cleared by UpdateChart before real data is added.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraCharts.XYDiagram xyDiagram = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SeriesPoint seriesPoint1 = new DevExpress.XtraCharts.SeriesPoint(0.004D, new object[] {
            0.004D});
            DevExpress.XtraCharts.SeriesPoint seriesPoint2 = new DevExpress.XtraCharts.SeriesPoint(0.02D, new object[] {
            0.02D});
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SeriesPoint seriesPoint3 = new DevExpress.XtraCharts.SeriesPoint(0.002D, new object[] {
            0.002D});
            DevExpress.XtraCharts.SeriesPoint seriesPoint4 = new DevExpress.XtraCharts.SeriesPoint(0.004D, new object[] {
            0.002D});
            DevExpress.XtraCharts.SeriesPoint seriesPoint5 = new DevExpress.XtraCharts.SeriesPoint(0.004D, new object[] {
            0.004D});
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SeriesPoint seriesPoint6 = new DevExpress.XtraCharts.SeriesPoint(0.02D, new object[] {
            0.02D});
            DevExpress.XtraCharts.SeriesPoint seriesPoint7 = new DevExpress.XtraCharts.SeriesPoint(0.02D, new object[] {
            0.022D});
            DevExpress.XtraCharts.SeriesPoint seriesPoint8 = new DevExpress.XtraCharts.SeriesPoint(0.022D, new object[] {
            0.022D});
            DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView4 = new DevExpress.XtraCharts.LineSeriesView();
            this.m_chartMain = new DevExpress.XtraCharts.ChartControl();
            this.m_labelControlErrorMessage = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).BeginInit();
            this.SuspendLayout();
            // 
            // m_chartMain
            // 
            this.m_chartMain.AppearanceNameSerializable = "Gray";
            this.m_chartMain.BackColor = System.Drawing.Color.FromArgb(((byte)(224)), ((byte)(224)), ((byte)(224)));
            this.m_chartMain.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            this.m_chartMain.CrosshairOptions.HighlightPoints = false;
            this.m_chartMain.CrosshairOptions.ShowCrosshairLabels = false;
            this.m_chartMain.CrosshairOptions.ShowGroupHeaders = false;
            xyDiagram.AxisX.Tickmarks.MinorVisible = false;
            xyDiagram.AxisX.Title.Font = new System.Drawing.Font("Tahoma", 9F);
            xyDiagram.AxisX.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram.AxisX.WholeRange.AutoSideMargins = false;
            xyDiagram.AxisX.WholeRange.SideMarginsValue = 0D;
            xyDiagram.AxisY.Label.ResolveOverlappingOptions.AllowHide = false;
            xyDiagram.AxisY.Tickmarks.MinorVisible = false;
            xyDiagram.AxisY.Title.Font = new System.Drawing.Font("Tahoma", 9F);
            xyDiagram.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram.AxisY.WholeRange.AlwaysShowZeroLevel = false;
            xyDiagram.AxisY.WholeRange.AutoSideMargins = true;
            xyDiagram.DefaultPane.BackColor = System.Drawing.Color.DarkGray;
            this.m_chartMain.Diagram = xyDiagram;
            this.m_chartMain.Legend.BackColor = System.Drawing.Color.Transparent;
            this.m_chartMain.Location = new System.Drawing.Point(10, 0);
            this.m_chartMain.Name = "m_chartMain";
            this.m_chartMain.PaletteName = "Module";
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series1.LegendText = "text";
            series1.Name = "text";
            series1.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint1,
            seriesPoint2});
            series1.SeriesPointsSortingKey = DevExpress.XtraCharts.SeriesPointKey.Value_1;
            lineSeriesView1.Color = System.Drawing.Color.YellowGreen;
            lineSeriesView1.LineMarkerOptions.BorderColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(128)));
            lineSeriesView1.LineMarkerOptions.Color = System.Drawing.Color.Lime;
            lineSeriesView1.MarkerVisibility = DevExpress.Utils.DefaultBoolean.False;
            lineSeriesView1.Shadow.Color = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(128)));
            series1.View = lineSeriesView1;
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series2.LegendText = "text";
            series2.Name = "text";
            series2.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint3,
            seriesPoint4,
            seriesPoint5});
            series2.SeriesPointsSortingKey = DevExpress.XtraCharts.SeriesPointKey.Value_1;
            lineSeriesView2.Color = System.Drawing.Color.DeepPink;
            lineSeriesView2.LineMarkerOptions.BorderColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(128)));
            lineSeriesView2.LineMarkerOptions.Color = System.Drawing.Color.Lime;
            lineSeriesView2.MarkerVisibility = DevExpress.Utils.DefaultBoolean.False;
            series2.View = lineSeriesView2;
            series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Numerical;
            series3.Name = "text";
            series3.Points.AddRange(new DevExpress.XtraCharts.SeriesPoint[] {
            seriesPoint6,
            seriesPoint7,
            seriesPoint8});
            series3.ShowInLegend = false;
            lineSeriesView3.Color = System.Drawing.Color.DeepPink;
            series3.View = lineSeriesView3;
            this.m_chartMain.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2,
        series3};
            lineSeriesView4.MarkerVisibility = DevExpress.Utils.DefaultBoolean.False;
            this.m_chartMain.SeriesTemplate.View = lineSeriesView4;
            this.m_chartMain.Size = new System.Drawing.Size(415, 220);
            this.m_chartMain.TabIndex = 1;
            // 
            // m_labelControlErrorMessage
            // 
            this.m_labelControlErrorMessage.Appearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.m_labelControlErrorMessage.Appearance.BorderColor = System.Drawing.Color.LightGray;
            this.m_labelControlErrorMessage.Appearance.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Regular);
            this.m_labelControlErrorMessage.Appearance.ForeColor = System.Drawing.Color.LightGray;
            this.m_labelControlErrorMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelControlErrorMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.m_labelControlErrorMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_labelControlErrorMessage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.m_labelControlErrorMessage.LineColor = System.Drawing.Color.Black;
            this.m_labelControlErrorMessage.Location = new System.Drawing.Point(8, 222);
            this.m_labelControlErrorMessage.Margin = new System.Windows.Forms.Padding(0);
            this.m_labelControlErrorMessage.Name = "m_labelControlErrorMessage";
            this.m_labelControlErrorMessage.Size = new System.Drawing.Size(415, 68);
            this.m_labelControlErrorMessage.TabIndex = 4;
            this.m_labelControlErrorMessage.Text = "labelControl1";
            // 
            // DmsXtranAnalogOutputPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_labelControlErrorMessage);
            this.Controls.Add(this.m_chartMain);
            this.Name = "DmsXtranAnalogOutputPreview";
            this.Size = new System.Drawing.Size(428, 296);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(xyDiagram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chartMain)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        
        /// <summary>
        /// Holds one chart vertex in reference units, together with its label flags and the index
        /// of the series it is drawn in.
        /// </summary>
        private class Point {
            public PhysicalValue X { get; }
            public PhysicalValue Y { get; }
            public bool ShowXLabel { get; }
            public bool ShowYLabel { get; }
            public bool IsDisplayed { get; }
            public int SerieIndex { get; }

            /// <summary>
            /// Derives X by passing Y, in reference units, through the convert function, and
            /// expresses the result in the reference unit of the X quantity.
            /// </summary>
            public Point( PhysicalValue y, bool showXLabel, bool showYLabel, bool isDisplayed, Func<float, float> convert, PhysicalQuantity xQuantity, int serieIndex ) : this( y, new PhysicalValue( convert( y.ConvertToReference().Value ), xQuantity.ReferenceUnit, true ), showXLabel, showYLabel, isDisplayed, serieIndex ) {}

            public Point( PhysicalValue y, PhysicalValue x, bool showXLabel, bool showYLabel, bool isDisplayed, int serieIndex ) {
                Y = y.ConvertToReference();
                X = x.ConvertToReference();
                ShowXLabel = showXLabel;
                ShowYLabel = showYLabel;
                IsDisplayed = isDisplayed;
                SerieIndex = serieIndex;
            }
        }
    }
}
