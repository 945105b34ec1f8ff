/*
 * Base for adapters that wrap a LightningChart XY axis. Subclasses supply the concrete axis
 * through LightningAxisXy, and a shared mouse-down handler resets the model axis's view range.
 */
using Arction.WinForms.Charting;
using Arction.WinForms.Charting.Axes;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public abstract class LightningAxisXyAdapter : LightningAxisAdapter
    {
        protected LightningAxisXyAdapter(ChartAxis chartAxis, Arction.WinForms.Charting.LightningChart lightningChart)
            : base(chartAxis, lightningChart)
        {
        }

        public abstract AxisXYBase LightningAxisXy { get; }

        protected void OnScrollResetZoomAnnotationMouseDown(object sender, MouseEventArgs mouseEventArgs)
        {
            ChartAxis.Axis.ResetViewRange();
        }
    }
}
