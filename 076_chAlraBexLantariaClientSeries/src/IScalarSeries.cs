namespace ch.AlraBex.Lantaria.Client.Series
{
	public interface IScalarSeries : IStaticDataSeries
	{
	}
}
