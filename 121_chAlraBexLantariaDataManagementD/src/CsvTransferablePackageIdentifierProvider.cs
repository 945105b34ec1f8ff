using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	public static class CsvTransferablePackageIdentifierProvider
	{
		private sealed class Registration
		{
			public CsvTransferablePackageIdentifier Identifier { get; }

			public ITableDefinition TableDefinition { get; }

			public ICsvTransferablePackageDefinitionDatabaseMap DatabaseMap { get; }

			public Registration(CsvTransferablePackageIdentifier identifier, ITableDefinition tableDefinition, ICsvTransferablePackageDefinitionDatabaseMap databaseMap)
			{
				Identifier = identifier;
				TableDefinition = tableDefinition;
				DatabaseMap = databaseMap;
			}
		}

		private static readonly object m_lock = new object();

		private static readonly List<Registration> m_registrations = new List<Registration>();

		public static void RegisterCsvTransferablePackageIdentifier(CsvTransferablePackageIdentifier identifier, ITableDefinition tableDefinition, ICsvTransferablePackageDefinitionDatabaseMap databaseMap)
		{
			if (identifier == null)
			{
				throw new ArgumentNullException(nameof(identifier));
			}
			if (tableDefinition == null)
			{
				throw new ArgumentNullException(nameof(tableDefinition));
			}
			if (databaseMap == null)
			{
				throw new ArgumentNullException(nameof(databaseMap));
			}
			lock (m_lock)
			{
				m_registrations.RemoveAll(r => r.Identifier.Identifier == identifier.Identifier);
				m_registrations.Add(new Registration(identifier, tableDefinition, databaseMap));
			}
		}
	}
}
