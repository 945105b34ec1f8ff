/*
 * Picks the OPC UA server entries out of the configuration and turns each into an OpcUaDataServer
 * that shares the global instance name. Each created server gets GetDataReader as a delegate, so
 * its reads go to the historical data manager. CheckLicense decides from the license's server tag
 * count whether these servers are allowed.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Opc.Licensing;
using ch.AlraBex.Lantaria.OpcUa.DataServer;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Server.DataServers.OpcUa.Properties;
using OpcUaServer = ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaServer;

namespace ch.AlraBex.Lantaria.Server.DataServers.OpcUa
{
	public class OpcUaServerDataServer : ServerDataServer
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger("UNREADABLE_LOGGER_NAME");

		private readonly IServerConfigurationManager _serverConfigurationManager;

		public override ComponentIdentifier ComponentId => OpcUaDsComponentId.ComponentId;

		public override string Name => Properties.Resources.Component_Name;


		public override DataCreationFlag ConsumedDataType => DataCreationFlag.CorrectedNonOverloadedData;

		public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[]
		{
			ComponentIdentifierProvider.ConfigurationManager,
			ComponentIdentifierProvider.ServerConfigurationManager,
			ComponentIdentifierProvider.HistoricalDataManager
		};

		public OpcUaServerDataServer(IConfigurationManager configurationManager,
			IHistoricalDataManager historicalDataManager, IPerformanceMonitoringService performanceMonitoringService,
			IServerConfigurationManager serverConfigurationManager)
			: base(configurationManager, historicalDataManager, performanceMonitoringService)
		{
			_serverConfigurationManager = serverConfigurationManager;
		}

		protected override IEnumerable<Lantaria.Common.Configuration.Hardware.DataSharingServer> GetManagedDataSharingServers(
			Lantaria.Common.Configuration.LantariaConfiguration configuration)
		{
			// OfType filters by runtime type, so other kinds of data servers in the same list are
			// skipped; an empty list gives an empty result.
			return configuration.DataServers.OfType<OpcUaServer>();
		}

		protected override IEnumerable<Lantaria.Common.DataServer.IDataServer> CreateDataServers(
			IEnumerable<Lantaria.Common.Configuration.Hardware.DataSharingServer> dataServers)
		{
			// The instance name is read once per call, so every server created in this call gets
			// the same value.
			var instanceName = _serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName;
			// ToList builds the servers once; a lazy query would create new OpcUaDataServer
			// objects each time the result was enumerated.
			return dataServers.OfType<OpcUaServer>()
				.Select(s => new OpcUaDataServer(s, instanceName, GetDataReader)).ToList();
		}

		protected override bool CheckLicense()
		{
			var result = true;
			// The check fails when no license information is found or the tag count is zero; a
			// count of 0 logs the warning with Name and returns false.
			if (!Licensing.LicenseManager.TryGetInformation(OpcProductInfoParser.Instance, (int)OpcProductInfoParser.OpcProperty.ServerTagsNumber,
				    out int numberOfInstances) || numberOfInstances == 0)
			{
				_logger.Warning(Properties.Resources.CheckLicenseFailed, Name);
				result = false;
			}

			return result;
		}

		private IDataReader GetDataReader(Lantaria.Common.Configuration.Filters.Data.DataFilter dataFilter)
		{
			// Each OpcUaDataServer gets this method as a delegate and calls it with its own
			// filter.
			return HistoricalDataManager.GetDataReader(dataFilter, false);
		}
	}
}
