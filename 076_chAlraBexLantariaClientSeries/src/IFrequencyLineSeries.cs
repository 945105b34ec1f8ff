namespace ch.AlraBex.Lantaria.Client.Series
{
	public interface IFrequencyLineSeries : IStaticDataSeries
	{
	}
}
