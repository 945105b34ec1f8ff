using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public abstract class LightningCartesian3DChartAdapter : LightningCartesianChartAdapter, ICartesian3DChartAdapter
    {
        private readonly Cartesian3DChart _cartesian3DChart;

        public override Chart Chart => _cartesian3DChart;

        public override bool UsePlotAspect { get; set; }

        protected LightningCartesian3DChartAdapter(Cartesian3DChart cartesian3DChart)
        {
            _cartesian3DChart = cartesian3DChart;
        }

        public override ChartAxis GetChartAxis(HitTestResult hitTestResult)
        {
            return _cartesian3DChart.ChartAxes.FirstOrDefault(chartAxis =>
                chartAxis?.AxisAdapter is Lightning3DAxisAdapter axisAdapter &&
                axisAdapter.LightningAxis3DBase.Equals(hitTestResult.ChartElementObject));
        }

        public override int GetViewHeight()
        {
            if (LightningChart?.View3D == default)
            {
                return 0;
            }

            return LightningChart.Height - LightningChart.View3D.Margins.Top -
                   LightningChart.View3D.Margins.Bottom;
        }

        public void SetViewPoint(Chart3DViewPoint viewPoint)
        {
            if (viewPoint == null)
            {
                return;
            }

            InvokeIfRequired(() =>
                {
                    BeginUpdate();
                    try
                    {
                        var camera = LightningChart.View3D.Camera;
                        camera.RotationX = viewPoint.RotationX;
                        camera.RotationY = viewPoint.RotationY;
                        camera.RotationZ = viewPoint.RotationZ;
                        camera.ViewDistance = viewPoint.ViewDistance;
                        camera.Target.X = viewPoint.TargetX;
                        camera.Target.Y = viewPoint.TargetY;
                        camera.Target.Z = viewPoint.TargetZ;
                    }
                    finally
                    {
                        EndUpdate();
                    }
                });
        }

        public void SetDimensions(Chart3DDimensions dimensions)
        {
            if (dimensions == null)
            {
                return;
            }

            InvokeIfRequired(() =>
                {
                    BeginUpdate();
                    try
                    {
                        LightningChart.View3D.Dimensions.SetValues(dimensions.X, dimensions.Y, dimensions.Z);
                    }
                    finally
                    {
                        EndUpdate();
                    }
                });
        }
    }
}
