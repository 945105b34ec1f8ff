namespace ch.AlraBex.Lantaria.Client.Series
{
	public interface IPhasorSeries : IStaticDataSeries
	{
	}
}
