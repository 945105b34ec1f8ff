namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    public class LightningPolarChartSeriesAdapter : LightningCircular2DChartSeriesAdapter, IPolarChartSeriesAdapter
    {
        public LightningPolarChartSeriesAdapter(PolarChartSeries polarChartSeries)
            : base(polarChartSeries)
        {
            PolarChartSeries = polarChartSeries;
        }

        protected PolarChartSeries PolarChartSeries { get; }
    }
}
