using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningCartesian2DChartAdapter : LightningCartesianChartAdapter
    {
        private readonly Cartesian2DChart _cartesian2DChart;
        private readonly List<AxisY> _segmentAxes = new List<AxisY>();

        public override Chart Chart => _cartesian2DChart;

        private bool _usePlotAspect;

        public override bool UsePlotAspect
        {
            get => _usePlotAspect;
            set
            {
                _usePlotAspect = value;
                InvokeIfRequired(ApplyPlotAspect);
            }
        }

        public int ActiveSegment { get; set; }

        protected virtual int MinViewTopMargin => 0;

        public LightningCartesian2DChartAdapter(Cartesian2DChart cartesian2DChart)
        {
            _cartesian2DChart = cartesian2DChart;
            InitializeLightningChart();
        }

        public override ChartAxis GetChartAxis(HitTestResult hitTestResult)
        {
            return _cartesian2DChart.ChartAxes.FirstOrDefault(chartAxis =>
                chartAxis.AxisAdapter is LightningAxisXyAdapter axisXyAdapter &&
                axisXyAdapter.LightningAxisXy.Equals(hitTestResult.ChartElementObject));
        }

        public override int GetViewHeight()
        {
            if (LightningChart?.ViewXY == default)
            {
                return 0;
            }

            return LightningChart.Height - LightningChart.ViewXY.Margins.Top -
                   LightningChart.ViewXY.Margins.Bottom;
        }

        public void AddAxisToSegments(AxisY axis, int positionIndex)
        {
            axis.SegmentIndex = positionIndex;
            if (!_segmentAxes.Contains(axis))
            {
                _segmentAxes.Add(axis);
            }
        }

        public void RemoveAxisFromSegments(AxisY axis)
        {
            _segmentAxes.Remove(axis);
            if (_segmentAxes.Count > 0 && _segmentAxes.All(a => a.SegmentIndex != ActiveSegment))
            {
                ActiveSegment = _segmentAxes.Min(a => a.SegmentIndex);
            }
        }

        public override void Dispose()
        {
            UnregisterChartOwnerEvents();
            _segmentAxes.Clear();
            base.Dispose();
        }

        protected override void HandleLightningChartResize()
        {
            base.HandleLightningChartResize();
            var margins = LightningChart.ViewXY.Margins;
            if (margins.Top < MinViewTopMargin)
            {
                LightningChart.ViewXY.Margins = new Padding(margins.Left, MinViewTopMargin, margins.Right, margins.Bottom);
            }

            ApplyPlotAspect();
        }

        private void ApplyPlotAspect()
        {
            if (!_usePlotAspect || LightningChart == null)
            {
                return;
            }

            var graphArea = LightningChart.ViewXY.GetGraphArea();
            AxisX xAxis = LightningChart.ViewXY.XAxes.FirstOrDefault();
            AxisY yAxis = LightningChart.ViewXY.YAxes.FirstOrDefault();
            if (graphArea.Width <= 0 || graphArea.Height <= 0 || xAxis == null || yAxis == null)
            {
                return;
            }

            double xValuePerPixel = (xAxis.Maximum - xAxis.Minimum) / graphArea.Width;
            double yValuePerPixel = (yAxis.Maximum - yAxis.Minimum) / graphArea.Height;
            if (xValuePerPixel > yValuePerPixel)
            {
                double center = (yAxis.Minimum + yAxis.Maximum) / 2;
                double halfRange = xValuePerPixel * graphArea.Height / 2;
                yAxis.SetRange(center - halfRange, center + halfRange);
            }
            else if (yValuePerPixel > xValuePerPixel)
            {
                double center = (xAxis.Minimum + xAxis.Maximum) / 2;
                double halfRange = yValuePerPixel * graphArea.Width / 2;
                xAxis.SetRange(center - halfRange, center + halfRange);
            }
        }

        protected override void OnLightningChartMouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
            if (!_cartesian2DChart.IsSegmented || mouseEventArgs.Button != MouseButtons.Left)
            {
                return;
            }

            foreach (var axis in _segmentAxes)
            {
                axis.GetGraphSegmentTopAndHeight(out float top, out float height);
                if (mouseEventArgs.Y >= top && mouseEventArgs.Y <= top + height)
                {
                    ActiveSegment = axis.SegmentIndex;
                    break;
                }
            }
        }

        private void InitializeLightningChart()
        {
            InvokeIfRequired(
                () =>
                    {
                        var ligthningChart = new LightningChart
                                             {
                                                 Options = { ShowHints = HintsVisible.Never },
                                                 Dock = DockStyle.Fill,
                                                 ActiveView = ActiveView.ViewXY,
                                                 Background =
                                                 {
                                                     Color =
                                                         LigthningChartSettings.Default.GlobalChartBackgroundColor,
                                                     Style = RectFillStyle.ColorOnly,
                                                     GradientFill = GradientFill.Solid
                                                 }
                                             };
                        ligthningChart.Title.Visible = false;
                        ligthningChart.RenderOptions.FontsQuality = FontsRenderingQuality.ClearType;
                        ligthningChart.RenderOptions.DeviceType = RendererDeviceType.HardwareAccelerated;
                        ligthningChart.ViewXY.GraphBackground.Style = RectFillStyle.ColorOnly;
                        ligthningChart.ViewXY.GraphBackground.Color =
                            LigthningChartSettings.Default.GlobalChartBackgroundColor;
                        ligthningChart.ViewXY.GraphBackground.GradientFill = GradientFill.Solid;
                        ligthningChart.ViewXY.LegendBoxes.ForEach(legendBox => legendBox.Visible = false);
                        ligthningChart.ViewXY.XAxes.Clear();
                        ligthningChart.ViewXY.YAxes.Clear();
                        ligthningChart.ViewXY.ZoomPanOptions.AxisWheelAction = AxisWheelAction.Zoom;
                        ligthningChart.Parent = new Panel
                                                  {
                                                      Dock = DockStyle.None,
                                                      Anchor = (AnchorStyles.Top | AnchorStyles.Bottom |
                                                                AnchorStyles.Left | AnchorStyles.Right)
                                                  };

                        LightningChart = ligthningChart;

                        BeginUpdate();
                        try
                        {
                            ApplyPlotAction();
                            LightningChart.EnableObjectTreeTimer(false);
                            RegisterChartOwnerEvents();
                        }
                        finally
                        {
                            EndUpdate();
                        }
                    });
        }

        private void ApplyPlotAction()
        {
            Chart.Owner.InvokeIfRequired(() =>
                                             {
                                                 switch (Chart.Owner.ActivePlotAction)
                                                 {
                                                     case PlotAction.Zoom:
                                                         LightningChart.ViewXY.ZoomPanOptions.
                                                                        DevicePrimaryButtonAction =
                                                             UserInteractiveDeviceButtonAction.Zoom;
                                                         break;
                                                     case PlotAction.Panning:
                                                         LightningChart.ViewXY.ZoomPanOptions.
                                                                        DevicePrimaryButtonAction =
                                                             UserInteractiveDeviceButtonAction.PanWithCapture;
                                                         break;
                                                     case PlotAction.Selection:
                                                         LightningChart.ViewXY.ZoomPanOptions.
                                                                        DevicePrimaryButtonAction =
                                                             UserInteractiveDeviceButtonAction.PanWithoutCapture;
                                                         break;
                                                     default:
                                                         throw new ArgumentOutOfRangeException();
                                                 }
                                             });
        }

        private void RegisterChartOwnerEvents()
        {
            ((Plot.Plot) Chart.Owner).PlotViewModel.ActivePlotActionChanged += OnOwnerActivePlotActionChanged;
        }

        private void UnregisterChartOwnerEvents()
        {
            ((Plot.Plot) Chart.Owner).PlotViewModel.ActivePlotActionChanged -= OnOwnerActivePlotActionChanged;
        }

        private void OnOwnerActivePlotActionChanged(object sender, EventArgs args)
        {
            ApplyPlotAction();
        }
    }
}
