namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	public interface ICsvTransferablePackageDefinitionDatabaseMap
	{
		string TableName { get; }

		IEnumerable<string> SelectFields { get; }
	}
}
