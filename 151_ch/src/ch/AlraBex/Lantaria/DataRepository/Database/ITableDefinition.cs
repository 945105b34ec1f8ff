namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface ITableDefinition
	{
		string TableName { get; }
	}
}
