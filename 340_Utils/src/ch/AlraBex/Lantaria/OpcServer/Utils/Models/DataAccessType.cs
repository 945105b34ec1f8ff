namespace ch.AlraBex.Lantaria.OpcServer.Utils.Models
{
	public enum DataAccessType
	{
		Live,
		HistoricalData
	}
}
