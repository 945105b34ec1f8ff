namespace ch.AlraBex.Lantaria.Client.Series
{
	public interface IDynamicDataSeries<TI> : IDynamicDataSeries
	{
	}
}
