namespace ch.AlraBex.Lantaria.Client.Filters
{
	public enum TimeRangeSelectionMode
	{
		Live,
		Historical,
		LiveandHistorical
	}
}
