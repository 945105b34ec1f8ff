using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database
{
	public static class DatabaseLocalizedTableNameProvider
	{
		private sealed class Registration
		{
			public ITableDefinition TableDefinition { get; }

			public string LocalizedTableName { get; }

			public DataType DataType { get; }

			public PackageIdentifier PackageIdentifier { get; }

			public Registration(ITableDefinition tableDefinition, string localizedTableName, DataType dataType, PackageIdentifier packageIdentifier)
			{
				TableDefinition = tableDefinition;
				LocalizedTableName = localizedTableName;
				DataType = dataType;
				PackageIdentifier = packageIdentifier;
			}
		}

		private static readonly object m_lock = new object();

		private static readonly List<Registration> m_registrations = new List<Registration>();

		public static void RegisterTableName(ITableDefinition tableDefinition, string localizedTableName, DataType dataType, PackageIdentifier packageIdentifier)
		{
			if (tableDefinition == null)
			{
				throw new ArgumentNullException(nameof(tableDefinition));
			}
			lock (m_lock)
			{
				m_registrations.RemoveAll(r => string.Equals(r.TableDefinition.TableName, tableDefinition.TableName, StringComparison.OrdinalIgnoreCase));
				m_registrations.Add(new Registration(tableDefinition, localizedTableName ?? tableDefinition.TableName, dataType, packageIdentifier));
			}
		}
	}
}
