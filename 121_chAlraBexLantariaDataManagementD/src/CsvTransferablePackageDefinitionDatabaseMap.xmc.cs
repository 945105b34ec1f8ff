namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	public abstract partial class CsvTransferablePackageDefinitionDatabaseMap
	{
		public virtual string GetUnloadSelectStatement(int topCount)
		{
			return string.Format("SELECT TOP {0} {1} FROM {2}", topCount, string.Join(", ", SelectFields.Where(f => f != null)), TableName);
		}
	}
}
