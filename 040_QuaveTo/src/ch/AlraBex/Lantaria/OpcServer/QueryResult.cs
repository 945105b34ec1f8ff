namespace ch.AlraBex.Lantaria.OpcServer
{
	public enum QueryResult
	{
		Ok,
		UnknownTagId,
		UnknownPropertyId,
		Failed
	}
}
