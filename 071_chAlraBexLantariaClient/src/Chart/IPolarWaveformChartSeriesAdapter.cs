namespace ch.AlraBex.Lantaria.Client.Chart
{
    public interface IPolarWaveformChartSeriesAdapter : ICircular2DChartSeriesAdapter
    {
    }
}
