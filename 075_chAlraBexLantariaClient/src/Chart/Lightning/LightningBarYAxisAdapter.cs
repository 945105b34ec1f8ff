/*
 * Y value axis adapter for bar charts that adds one step to the inherited setup: after base
 * initialization, the Lightning Y axis is set to format its labels automatically.
 */
using Arction.WinForms.Charting;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Plot;
using LightningChartAxes = Arction.WinForms.Charting.Axes;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public sealed class LightningBarYAxisAdapter : LightningYValueAxisAdapter
    {
        public LightningBarYAxisAdapter(ChartValueAxis chartValueAxis, Chart chart)
            : base(chartValueAxis, chart)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            LightningAxisXy.AutoFormatLabels = true;
        }
    }
}
