namespace ch.AlraBex.Lantaria.Client.Series
{
	public interface ISeriesDimensionDateTime : ISeriesDimension
	{
	}
}
