using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	public static class DataRepositoryContentIdentifierProvider
	{
		private sealed class Registration
		{
			public DataRepositoryContentIdentifier Identifier { get; }

			public DataType DataType { get; }

			public ITableDefinition TableDefinition { get; }

			public ICsvTransferablePackageDefinitionDatabaseMap DatabaseMap { get; }

			public Registration(DataRepositoryContentIdentifier identifier, DataType dataType, ITableDefinition tableDefinition, ICsvTransferablePackageDefinitionDatabaseMap databaseMap)
			{
				Identifier = identifier;
				DataType = dataType;
				TableDefinition = tableDefinition;
				DatabaseMap = databaseMap;
			}
		}

		private static readonly object m_lock = new object();

		private static readonly List<Registration> m_registrations = new List<Registration>();

		public static void RegisterDataRepositoryContentIdentifier(DataRepositoryContentIdentifier identifier, DataType dataType, ITableDefinition tableDefinition, ICsvTransferablePackageDefinitionDatabaseMap databaseMap)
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
				m_registrations.RemoveAll(r => r.Identifier.Equals(identifier));
				m_registrations.Add(new Registration(identifier, dataType, tableDefinition, databaseMap));
			}
		}

		public static DataRepositoryContentIdentifier GetDataRepositoryContentIdentifier(ITableDefinition tableDefinition)
		{
			if (tableDefinition == null)
			{
				throw new ArgumentNullException(nameof(tableDefinition));
			}
			lock (m_lock)
			{
				Registration registration = m_registrations.FirstOrDefault(r => r.TableDefinition == tableDefinition) ?? m_registrations.FirstOrDefault(r => string.Equals(r.TableDefinition.TableName, tableDefinition.TableName, StringComparison.OrdinalIgnoreCase));
				if (registration == null)
				{
					throw new KeyNotFoundException("No content identifier is registered for the table " + tableDefinition.TableName + ".");
				}
				return registration.Identifier;
			}
		}

		public static IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetDataRepositoryContentIdentifiersAndDataTypes()
		{
			lock (m_lock)
			{
				return m_registrations.Select(r => Tuple.Create(r.Identifier, r.DataType)).ToList();
			}
		}

		public static ITableDefinition GetTableDefinition(DataRepositoryContentIdentifier identifier)
		{
			lock (m_lock)
			{
				return m_registrations.FirstOrDefault(r => r.Identifier.Equals(identifier))?.TableDefinition;
			}
		}

		public static ICsvTransferablePackageDefinitionDatabaseMap GetDatabaseMap(DataRepositoryContentIdentifier identifier)
		{
			lock (m_lock)
			{
				return m_registrations.FirstOrDefault(r => r.Identifier.Equals(identifier))?.DatabaseMap;
			}
		}
	}
}
