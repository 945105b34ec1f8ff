using System;
using System.Linq;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes.Radial;
using Arction.WinForms.Charting.Views.ViewRound;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public sealed class LightningSpiderChartAdapter : LightningChartAdapter
    {
        private readonly SpiderChart _spiderChart;

        public override Chart Chart => _spiderChart;

        public LightningSpiderChartAdapter(SpiderChart spiderChart)
        {
            _spiderChart = spiderChart;
            InitializeLightningChart();
        }

        public override ChartAxis GetChartAxis(HitTestResult hitTestResult)
        {
            return _spiderChart.SpiderChartAxes.FirstOrDefault(chartAxis =>
                chartAxis.AxisAdapter is LightningPolarAmplitudeAxisAdapter axisAdapter &&
                axisAdapter.LightningAxisPolar != null &&
                axisAdapter.LightningAxisPolar.Equals(hitTestResult.ChartElementObject));
        }

        public override int GetViewHeight()
        {
            if (LightningChart?.ViewPolar == default)
            {
                return 0;
            }

            return LightningChart.Height - LightningChart.ViewPolar.Margins.Top -
                   LightningChart.ViewPolar.Margins.Bottom;
        }

        public override void HandleAxisAdapterInitialized(LightningAxisAdapter axisAdapter)
        {
            base.HandleAxisAdapterInitialized(axisAdapter);
            LightningChart.RefreshGridLines(this);
        }

        public override void HandleBeforeAxisAdapterDisposed(LightningAxisAdapter axisAdapter)
        {
            base.HandleBeforeAxisAdapterDisposed(axisAdapter);
            LightningChart.RefreshGridLines(this);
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
                                                 ActiveView = ActiveView.ViewPolar,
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
                        ligthningChart.ViewPolar.GraphBackground.Style = RectFillStyle.ColorOnly;
                        ligthningChart.ViewPolar.GraphBackground.Color =
                            LigthningChartSettings.Default.GlobalChartBackgroundColor;
                        ligthningChart.ViewPolar.GraphBackground.GradientFill = GradientFill.Solid;
                        ligthningChart.ViewPolar.LegendBox.Visible = false;
                        ligthningChart.ViewPolar.Axes.Clear();
                        ligthningChart.ViewPolar.ZoomPanOptions.AxisWheelAction = AxisWheelAction.Zoom;
                        ligthningChart.ViewPolar.ZoomPanOptions.WheelRotateAction =
                            PolarAxisRotateAction.NoRotate;
                        ligthningChart.ViewPolar.ZoomPanOptions.RightToLeftZoomAction =
                            RightToLeftZoomActionRound.ZoomXY;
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
                            LightningChart.EnableObjectTreeTimer(false);
                        }
                        finally
                        {
                            EndUpdate();
                        }
                    });
        }
    }
}
