using System;
using System.Windows.Forms;
using Arction.WinForms.Charting.Axes;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public abstract class LightningCartesianChartAdapter : LightningChartAdapter, ICartesianChartAdapter
    {
        private const double WHEEL_ZOOM_IN_FACTOR = 0.8;
        private const double WHEEL_ZOOM_OUT_FACTOR = 1.25;

        public abstract bool UsePlotAspect { get; set; }

        public static void ApplyViewRange(ChartAxis chartAxis, double min, double max)
        {
            switch (chartAxis.Axis)
            {
                case ValueAxis valueAxis:
                    valueAxis.SetViewRange((float) min, (float) max);
                    break;
                case TimeAxis timeAxis:
                    if (chartAxis.AxisAdapter is LightningAxisXyAdapter axisXyAdapter)
                    {
                        timeAxis.SetViewRange(axisXyAdapter.LightningAxisXy.AxisValueToDateTime(min),
                                              axisXyAdapter.LightningAxisXy.AxisValueToDateTime(max));
                    }
                    break;
            }
        }

        protected void ApplyCenteredZoom(MouseEventArgs mouseEventArgs)
        {
            if (mouseEventArgs.Delta == 0)
            {
                return;
            }

            double zoomFactor = mouseEventArgs.Delta > 0 ? WHEEL_ZOOM_IN_FACTOR : WHEEL_ZOOM_OUT_FACTOR;
            foreach (ChartAxis chartAxis in Chart.ChartAxes)
            {
                if (!(chartAxis?.AxisAdapter is LightningAxisXyAdapter axisXyAdapter))
                {
                    continue;
                }

                AxisXYBase lightningAxis = axisXyAdapter.LightningAxisXy;
                int coord = lightningAxis is AxisY ? mouseEventArgs.Y : mouseEventArgs.X;
                if (!lightningAxis.CoordToValue(coord, out double centerValue))
                {
                    continue;
                }

                switch (chartAxis.Axis)
                {
                    case ValueAxis valueAxis:
                        valueAxis.ApplyCenteredZoomOnAxis(centerValue, zoomFactor);
                        break;
                    case TimeAxis timeAxis:
                        timeAxis.ApplyCenteredZoomOnAxis(lightningAxis.AxisValueToDateTime(centerValue), zoomFactor);
                        break;
                }
            }
        }
    }
}
