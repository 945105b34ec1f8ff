/*
 * Binds one Lantaria chart axis to one of the LightningChart View3D primary axes, chosen by
 * orientation, and gives it a shared look. Initialize picks the 3D axis, styles it, hooks
 * mouse-over events, has the subclass apply its range, then sets the title style. Dispose removes
 * the hooks and drops the reference. Every other member reads LightningAxis3DBase, so Initialize
 * must run before ApplyStyle or any handler.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot.Lightning;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using Arction.WinForms.Charting.Titles;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public abstract class Lightning3DAxisAdapter : LightningAxisAdapter
    {
        /// <summary>
        /// Resting thickness of the axis line. The mouse-over handlers switch between this and the
        /// value below, so hovering doubles the line width.
        /// </summary>
        private const double AXIS_THICKNESS = 0.5;
        private const double MOUSE_ON_AXIS_THICKNESS = 1d;

        /// <summary>
        /// Written into the 3D axis ValueType as the last step of InitializeLightningAxis3DBase, so
        /// each subclass decides how axis values are read.
        /// </summary>
        protected abstract AxisValueType AxisValueType { get; }

        /// <summary>
        /// Only stores the orientation. The 3D axis is chosen later, so LightningAxis3DBase stays
        /// null until Initialize runs.
        /// </summary>
        protected Lightning3DAxisAdapter(ChartAxis chartAxis, Chart chart, LantariaAxisOrientation orientation)
            : base(chartAxis, chart.ChartAdapter.GetLightningChart())
        {
            Orientation = orientation;
        }

        public Axis3DBase LightningAxis3DBase { get; private set; }

        public override LantariaAxisOrientation Orientation { get; }

        protected abstract void ApplyRangeAndZoomRange();

        /// <summary>
        /// Events are removed before the reference is cleared because the unregister step reads
        /// LightningAxis3DBase.
        /// </summary>
        public override void Dispose()
        {
            UnregisterLightningAxis3DBaseEvents();
            LightningAxis3DBase = null;
            base.Dispose();
        }

        public override void Initialize()
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();
                try
                {
                    // Vertical maps to Y, Horizontal to X and Depth to Z. Unknown throws, and the
                    // finally block still calls EndUpdate.
                    switch (Orientation)
                    {
                        case LantariaAxisOrientation.Vertical:
                            LightningAxis3DBase = LightningChart.View3D.YAxisPrimary3D;
                            break;
                        case LantariaAxisOrientation.Horizontal:
                            LightningAxis3DBase = LightningChart.View3D.XAxisPrimary3D;
                            break;
                        case LantariaAxisOrientation.Depth:
                            LightningAxis3DBase = LightningChart.View3D.ZAxisPrimary3D;
                            break;
                        case LantariaAxisOrientation.Unknown:
                            throw new ArgumentOutOfRangeException();
                    }

                    // Order matters here. InitializeLightningAxis3DBase replaces the Title object,
                    // so ApplyStyle must run after it; otherwise its color and font would go to a
                    // discarded title.
                    InitializeLightningAxis3DBase();
                    RegisterLightningAxis3DBaseEvents();
                    ApplyRangeAndZoomRange();
                    ApplyStyle();
                }
                finally
                {
                    EndUpdate();
                }
            }
           );
        }

        /// <summary>
        /// Copies the style's label color and the default font onto the current title, then
        /// rebuilds the title text. The subclass calls this again on each style change.
        /// </summary>
        protected void ApplyStyle()
        {
            InvokeIfRequired(() =>
            {
                BeginUpdate();
                try
                {
                    LightningAxis3DBase.Title.Color = ChartAxis.Style.LabelColor;
                    LightningAxis3DBase.Title.Font = LightningChartHelper.GetDefaultFont();
                    LightningAxis3DBase.Title.Shadow.Style = TextShadowStyle.Off;
                }
                finally
                {
                    EndUpdate();
                }
            });
            // Runs outside the update block because UpdateAxisTitle does its own dispatch and
            // update bracketing.
            UpdateAxisTitle();
        }

        /// <summary>
        /// Sets the look shared by all 3D axes: axis and grid colors come from settings, major
        /// ticks and grid are shown, minor ticks are hidden, and highlighting and scrolling are
        /// off.
        /// </summary>
        private void InitializeLightningAxis3DBase()
        {
            LightningAxis3DBase.AxisColor = LigthningChartSettings.Default.GlobalAxisColor;
            LightningAxis3DBase.AxisThickness = AXIS_THICKNESS;
            LightningAxis3DBase.CornerAlignment = AxisAlignment3D.Left_Bottom;
            LightningAxis3DBase.LabelsColor = ChartAxis.Style.LabelColor;
            LightningAxis3DBase.LabelsFont = LightningChartHelper.GetDefaultFont();
            LightningAxis3DBase.MajorDivTickStyle = new AxisTickStyle
            {
                Alignment = Alignment.Detached,
                Color = LigthningChartSettings.Default.GlobalAxisColor,
                Visible = true
            };
            LightningAxis3DBase.MajorGrid = new GridOptions
            {
                Color = LigthningChartSettings.Default.GlobalGridColor,
                Pattern = LigthningChartSettings.Default.GlobalGridLinePattern,
                Visible = true
            };
            LightningAxis3DBase.MinorDivTickStyle = new AxisTickStyle
            {
                Visible = false
            };
            LightningAxis3DBase.Highlight = Highlight.Off;
            LightningAxis3DBase.AllowScrolling = false;
            // A fresh title 20 units from the axis with user interaction off. ApplyStyle fills in
            // its color, font and shadow afterwards.
            LightningAxis3DBase.Title = new AxisTitle3D
            {
                DistanceToAxis = 20d,
                Highlight = Highlight.Off,
                AllowUserInteraction = false
            };
            LightningAxis3DBase.Units = new AxisTitle3D
            {
                AllowUserInteraction = false,
                Text = string.Empty,
                Visible = false,
                Color = LigthningChartSettings.Default.GlobalAxisColor,
                Font = LightningChartHelper.GetDefaultFont()
            };
            LightningAxis3DBase.ValueType = AxisValueType;
        }

        private void OnLightningAxis3DBaseMouseOverOff(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            LightningAxis3DBase.AxisThickness = AXIS_THICKNESS;
        }

        private void OnLightningAxis3DBaseMouseOverOn(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            LightningAxis3DBase.AxisThickness = MOUSE_ON_AXIS_THICKNESS;
        }

        private void RegisterLightningAxis3DBaseEvents()
        {
            LightningAxis3DBase.MouseOverOff += OnLightningAxis3DBaseMouseOverOff;
            LightningAxis3DBase.MouseOverOn += OnLightningAxis3DBaseMouseOverOn;
        }

        private void UnregisterLightningAxis3DBaseEvents()
        {
            LightningAxis3DBase.MouseOverOff -= OnLightningAxis3DBaseMouseOverOff;
            LightningAxis3DBase.MouseOverOn -= OnLightningAxis3DBaseMouseOverOn;
        }
    }
}
