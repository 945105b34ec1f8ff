namespace ch.AlraBex.Lantaria.Client.Series.SeriesDataIdentifiers
{
	public interface IStateEntitySeriesDataIdentifier : IEntitySeriesDataIdentifier
	{
	}
}
