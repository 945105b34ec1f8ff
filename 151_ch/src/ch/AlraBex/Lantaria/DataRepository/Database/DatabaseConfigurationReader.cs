using System.Data;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal class DatabaseConfigurationReader : IDatabaseConfigurationReader
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger("DatabaseConfigurationReader");

		private const string SQL_SELECT_INFORMATIONS = "SELECT Id, Revision, ActivationDateTime, DeactivationDateTime, Status, LastModification FROM LantariaConfigurations";

		private const string SQL_SELECT_CONFIGURATION = "SELECT Configuration FROM LantariaConfigurations WHERE Revision = ?";

		private const int DEFAULT_COMMAND_TIMEOUT = 600;

		private readonly SAConnection m_connection;

		public DatabaseConfigurationReader(SAConnection connection)
		{
			m_connection = connection;
		}

		public LantariaConfiguration GetCurrentConfiguration()
		{
			ConfigurationInformation information;
			return TryGetCurrentConfigurationInformation(out information) ? GetConfiguration(information.Revision) : null;
		}

		public LantariaConfiguration GetActiveConfiguration()
		{
			ConfigurationInformation information;
			return TryGetActiveConfigurationInformation(out information) ? GetConfiguration(information.Revision) : null;
		}

		public bool TryGetCurrentConfigurationInformation(out ConfigurationInformation configurationInformation)
		{
			return TryGetLastInformation(i => i.Status == ConfigurationStatus.Current, out configurationInformation);
		}

		public bool TryGetActiveConfigurationInformation(out ConfigurationInformation configurationInformation)
		{
			return TryGetLastInformation(i => i.Status == ConfigurationStatus.Active, out configurationInformation);
		}

		public bool TryGetConfigurationInformation(int revision, out ConfigurationInformation configurationInformation)
		{
			return TryGetLastInformation(i => i.Revision == revision, out configurationInformation);
		}

		public LantariaConfiguration GetConfiguration(int revision)
		{
			using (SACommand command = CreateCommand(SQL_SELECT_CONFIGURATION))
			{
				command.Parameters.Add("@Revision", SADbType.Integer);
				command.Parameters[0].Value = revision;
				string stringConfig = command.ExecuteScalar() as string;
				if (stringConfig == null)
				{
					return null;
				}
				using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(stringConfig)))
				{
					bool hasBeenConverted;
					return ConfigurationPersistanceManager.Instance.Load<LantariaConfiguration>(stream, out hasBeenConverted);
				}
			}
		}

		public IEnumerable<int> GetRevisions()
		{
			return ReadInformations().Select(i => i.Revision).OrderBy(r => r).ToList();
		}

		public IEnumerable<LantariaConfiguration> GetConfigurations()
		{
			return GetRevisions().Select(GetConfiguration).Where(c => c != null).ToList();
		}

		public IEnumerable<int> GetGatewayConfigurationRevisions(LantariaConfigurationIdentifier configurationIdentifier)
		{
			throw new NotSupportedException();
		}

		public IEnumerable<LantariaConfigurationIdentifier> GetGateways()
		{
			throw new NotSupportedException();
		}

		public bool TryGetActiveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, out LantariaConfiguration configuration)
		{
			throw new NotSupportedException();
		}

		public bool TryGetGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision, out LantariaConfiguration configuration)
		{
			throw new NotSupportedException();
		}

		public IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations()
		{
			throw new NotSupportedException();
		}

		public IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations(IEnumerable<LantariaConfigurationIdentifier> configurationIdentifiers)
		{
			throw new NotSupportedException();
		}

		private bool TryGetLastInformation(Func<ConfigurationInformation, bool> predicate, out ConfigurationInformation configurationInformation)
		{
			configurationInformation = ReadInformations().Where(predicate).OrderByDescending(i => i.Revision).FirstOrDefault();
			return configurationInformation != null;
		}

		private List<ConfigurationInformation> ReadInformations()
		{
			List<ConfigurationInformation> result = new List<ConfigurationInformation>();
			using (SACommand command = CreateCommand(SQL_SELECT_INFORMATIONS))
			{
				using (SADataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						result.Add(new ConfigurationInformation(IntegerToGuidHelper.DeprecatedConvertToGuid(reader.GetInt32(0), 0L), reader.GetInt32(1), reader.GetDateTime(2), reader.GetDateTime(3), reader.GetDateTime(5), (ConfigurationStatus)Convert.ToInt32(reader.GetValue(4))));
					}
				}
			}
			_logger.Debug("{0} configuration revisions read from database", new object[] { result.Count });
			return result;
		}

		private SACommand CreateCommand(string commandText)
		{
			if (m_connection == null)
			{
				throw new InvalidOperationException();
			}
			SACommand command = m_connection.CreateCommand();
			command.CommandType = CommandType.Text;
			command.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
			command.CommandText = commandText;
			return command;
		}
	}
}
