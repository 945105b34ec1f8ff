namespace ch.AlraBex.Lantaria.Client.Series
{
	public interface ILongWaveformSeries : IStaticDataSeries
	{
	}
}
