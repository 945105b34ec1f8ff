/*
 * Color axis adapter that takes its LightningChart from the chart's adapter, reports Unknown
 * orientation, and leaves Initialize and UpdateAxisTitle empty, so it adds nothing beyond the base
 * class.
 */
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningColorAxisAdapter : LightningAxisAdapter
    {
        public override LantariaAxisOrientation Orientation => LantariaAxisOrientation.Unknown;

        public LightningColorAxisAdapter(ChartAxis chartAxis, Chart chart)
            : base(chartAxis, chart.ChartAdapter.GetLightningChart())
        {
        }

        public override void Initialize()
        {
        }

        protected override void UpdateAxisTitle()
        {
        }
    }
}
