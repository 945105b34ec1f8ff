/*
 * Exposes Lantaria measurement data through an OPC UA server and reports how busy that server is.
 * The constructor builds an application URI and obtains the server certificate, both before the
 * server runs. StartServer then registers the performance monitor and starts the OPC UA component
 * with the active configuration, port, certificate and URI, passing itself in as the data
 * provider. Live-data requests from that component go through TryStartLiveData, which stores a
 * callback per request id; ProcessLiveData later routes each item to its callback while timing the
 * work. StopServer disposes the component and clears the monitor, and historical reads go straight
 * to the historical data manager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;

using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.OpcUa.DataServer;

using DataFilter = ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.DataFilter;
using IDataEntity = ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity;
using ILantariaDataItem = ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem;

namespace ch.AlraBex.Lantaria.Server.DataServers.OpcUa
{
    public class OpcUaDataServer : DataServer, IOpcUaDataProvider
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IPerformanceMonitoringService _performanceMonitoringService;
        private readonly IServerConfigurationManager _serverConfigurationManager;
        /// <summary>
        /// Maps each live-data request id returned by the base class to the handler that the OPC UA
        /// side supplied. Entries are added when a start succeeds and removed on stop.
        /// </summary>
        private readonly Dictionary<Guid, Action<ILantariaDataItem>> _requestCallbacks = new Dictionary<Guid, Action<ILantariaDataItem>>();

        /// <summary>
        /// Wall-clock time since the last usage report; started with the server and restarted after
        /// each report.
        /// </summary>
        private readonly Stopwatch _runningTime = new Stopwatch();
        /// <summary>
        /// Time spent inside live-data handlers since the last report. Together with the running
        /// time, it yields the usage percentage.
        /// </summary>
        private readonly Stopwatch _workingTime = new Stopwatch();

        private DataServerComponent _opcUaComponent;
        private readonly X509Certificate2 _certificate;

        private readonly String _applicationUri;

        public override ComponentIdentifier ComponentId => ComponentMonitoring.ComponentId;

        public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[]
{
            ComponentIdentifierProvider.ConfigurationManager,
            ComponentIdentifierProvider.ServerConfigurationManager,
            ComponentIdentifierProvider.HistoricalDataManager
        };

        public override DataCreationFlag ConsumedDataType => DataCreationFlag.Measurement;

        public override string Name => "OPC UA Data Server";

        public override TimeSpan MinimumUpdateRate { get; } = TimeSpan.FromSeconds(1);

        public OpcUaDataServer(IConfigurationManager configurationManager, IHistoricalDataManager historicalDataManager, IPerformanceMonitoringService performanceMonitoringService, IServerConfigurationManager serverConfigurationManager)
            : base(configurationManager, historicalDataManager)
        {
            _performanceMonitoringService = performanceMonitoringService;
            _serverConfigurationManager = serverConfigurationManager;

            // For example, host srv01 and instance Main give urn:srv01:Main. The same URI goes to
            // certificate creation and to the OPC UA component, so both agree.
            _applicationUri = BuildApplicationUri(_serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName);
            // Certificate lookup or creation runs here, so a certificate failure makes
            // construction throw rather than start-up.
            _certificate = OpcUaCertificateHelper.GetCertificate(_serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName, _applicationUri);
        }

        public bool TryStartLiveData(IDataEntity entity, TimeSpan updateRate, Action<ILantariaDataItem> liveDataHandler, out Guid requestId)
        {
            if (TryRequestLiveData(entity, updateRate, out requestId))
            {
                // The indexer overwrites any earlier handler under the same id instead of throwing
                // as Add would.
                _requestCallbacks[requestId] = liveDataHandler;
                return true;
            }

            return false;
        }

        public void ChangeUpdateRate(Guid liveDataRequestId, TimeSpan updateRate)
        {
            ChangeLiveDataUpdateRate(liveDataRequestId, updateRate);
        }

        public void StopLiveData(Guid liveDataRequestId)
        {
            // The base request is stopped before the handler is dropped, because ProcessLiveData
            // looks handlers up with the indexer and would throw for an id already removed.
            base.StopLiveData(liveDataRequestId);
            _requestCallbacks.Remove(liveDataRequestId);
        }

        public IDataReader GetDataReader(DataFilter dataFilter)
        {
            return HistoricalDataManager.GetDataReader(dataFilter, false);
        }

        protected override void StartServer()
        {
            // Monitoring is registered before the component starts so that the catch below can
            // undo it. SetDataServer throws if a server is already registered.
            OpcUaDataServerPerformanceMonitoring.Instance.SetDataServer(this, _performanceMonitoringService, _serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName);
            try
            {
                var lantariaViewer = ActiveConfiguration;
                // The cast throws if the active configuration is not a root node; the catch below
                // logs that and rethrows.
                _opcUaComponent = new DataServerComponent((IConfigurationRootNode)lantariaViewer,
                                                           _serverConfigurationManager.ServerConfiguration.GlobalConfiguration.InstanceName,
                                                           _serverConfigurationManager.EditableServerConfiguration.OpcUaConfiguration.TcpPort, this,
                                                           _certificate, _applicationUri);
                // The running clock starts just before the component, so the usage ratio covers
                // only time the server is up.
                _runningTime.Start();
                _opcUaComponent.Start();

                _logger.Information("Started OPC UA server on these URLs: "
                            + String.Join(", ", _opcUaComponent.Endpoints));
                _logger.Debug("Used certificate for the OPC UA server: "
                            + _certificate.ToString(true));
            }
            catch (Exception ex)
            {
                _logger.Error("Unable to start the OPC UA Data Server due to following exception: ", ex);
                OpcUaDataServerPerformanceMonitoring.Instance.ClearDataServer();
                throw;
            }
        }

        protected override void StopServer()
        {
            // Acts only when a component exists, so a second call does nothing.
            if (_opcUaComponent != null)
            {
                _opcUaComponent.Dispose();
                _opcUaComponent = null;
                OpcUaDataServerPerformanceMonitoring.Instance.ClearDataServer();
                _runningTime.Stop();
            }
        }

        protected override void ProcessLiveData(Guid liveDataRequest, ILantariaDataItem lantariaDataItem)
        {
            // Only the handler call is timed. The lookup throws KeyNotFoundException for an id
            // with no stored handler.
            _workingTime.Start();
            _requestCallbacks[liveDataRequest].Invoke(lantariaDataItem);
            _workingTime.Stop();

            // Usage is reported once per period. For example, 150 ms of handler time over 1000 ms
            // of running time gives 15%, after which both clocks start over from zero.
            if (_runningTime.Elapsed > PerformanceCounterValueGetter.TimeBetweenRequest)
            {
                Int64 workingTimeMs = _workingTime.ElapsedMilliseconds;
                Int64 runningTimeMs = _runningTime.ElapsedMilliseconds;
                OpcUaDataServerPerformanceMonitoring.Instance.UpdateUsageCounter(workingTimeMs, runningTimeMs);
                _runningTime.Restart();
                _workingTime.Reset();
            }
        }

        private String BuildApplicationUri(string serverName)
        {
            // The local host name makes the URI differ per machine for the same instance name.
            var hostName = Dns.GetHostName();
            var applicationUri = "urn:" + hostName + ":" + serverName;

            return applicationUri;
        }
    }
}
