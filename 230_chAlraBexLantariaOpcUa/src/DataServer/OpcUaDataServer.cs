/*
 * Exposes Lantaria data to OPC UA clients, acting both as a data server fed by the base class and
 * as the data provider the OPC UA component queries. The constructor derives an application URI
 * from the host and instance name and gets the matching certificate. OnStart then builds and
 * starts the OPC UA component with that URI and certificate, and OnStop disposes it. Live-data
 * requests go through the base class, are tracked by a generated request id and are grouped per
 * entity with their callbacks. ShareData passes each incoming item to the callbacks whose
 * controller wants it. Historical reads go to the injected reader factory.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.OpcUa.Server.DataServer;
using ch.AlraBex.Lantaria.OpcUa.Server.DataServer.OpcUa.PerformancesMonitoring;
using ch.AlraBex.Lantaria.Server.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using OpcUaServerConfiguration = ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaServer;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer
{
	/// <summary>
	/// Opc Ua Data Server
	/// </summary>
	public class OpcUaDataServer : global::ch.AlraBex.Lantaria.Common.DataServer.DataServer, IOpcUaDataProvider
	{
		/// <summary>
		/// Created in OnStart and reset to null in OnStop, so null means the component is not
		/// running.
		/// </summary>
		private DataServerComponent _opcUaComponent;
		private readonly X509Certificate2 _certificate;
		private readonly OpcUaServerConfiguration _configuration;
		private readonly string _serverInstanceName;
		private readonly Func<DataFilter, IDataReader> _historicalDataReaderGetter;
		private readonly string _applicationUri;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaDataServer));

		private IPerformanceCounter _queueLengthCounter;

		/// <inheritdoc />
		public override IPerformanceCounter QueueLengthCounter => _queueLengthCounter;

		/// <inheritdoc />
		public override string Name => "OpcUaServer - " + _configuration.Name;

		/// <inheritdoc />
		public override TimeSpan MinimumUpdateRate => _configuration.UpdateRate;

		/// <summary>
		/// A fresh Guid per instance, so two servers built from the same configuration still get
		/// distinct identifiers.
		/// </summary>
		public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());
		/// <summary>
		/// Create a new instance of <see cref="OpcUaDataServer"/>
		/// </summary>
		/// <param name="dataSharingServer">The underlying config</param>
		/// <param name="serverInstanceName">The server name</param>
		/// <param name="historicalDataReaderGetter">Helper to retrieve an <see cref="IDataReader"/> instance to read historical data</param>
		public OpcUaDataServer(OpcUaServerConfiguration dataSharingServer,
			string serverInstanceName,
			Func<DataFilter, IDataReader> historicalDataReaderGetter)
			: base(dataSharingServer)
		{
			_configuration = dataSharingServer;
			_serverInstanceName = serverInstanceName;
			_historicalDataReaderGetter = historicalDataReaderGetter;
			// Computed before the certificate so that the certificate and the OPC UA configuration
			// carry the same URI.
			_applicationUri = _applicationUri = BuildApplicationUri(serverInstanceName);

			// Certificates are obtained at construction, so a store or build failure makes the
			// constructor throw, before OnStart ever runs.
			_certificate = OpcUaCertificateHelper.GetCertificate(serverInstanceName, _applicationUri);
		}

		/// <summary>
		/// Maps each issued request id to its controller for ChangeUpdateRate and StopLiveData;
		/// both ignore ids that are not in the map.
		/// </summary>
		private readonly Dictionary<Guid, IDataConsumerDataEntityController> _controllerByRequestId = new Dictionary<Guid, IDataConsumerDataEntityController>();

		/// <summary>
		/// For each entity, lists the controllers with their callbacks, which ShareData reads to
		/// fan out items. Entries are added in TryStartLiveData and removed in StopLiveData, and a
		/// list that becomes empty stays in the map.
		/// </summary>
		private readonly Dictionary<ILantariaDataEntityIdentifier, List<(IDataConsumerDataEntityController, Action<ILantariaDataItem>)>> _controllersByEntity = new Dictionary<ILantariaDataEntityIdentifier, List<(IDataConsumerDataEntityController, Action<ILantariaDataItem>)>>();

		/// <inheritdoc />
		public bool TryStartLiveData(IDataEntity entity, TimeSpan updateRate, Action<ILantariaDataItem> liveDataHandler, out Guid requestId)
		{
			// The base class decides whether the entity can be served; a request id is issued and
			// the handler recorded only when it succeeds.
			if (TryStartLiveData(entity, updateRate, out var controller))
			{
				requestId = Guid.NewGuid();

				_controllerByRequestId[requestId] = controller;

				if (!_controllersByEntity.TryGetValue(entity.Identifier, out var entityControllers))
				{
					entityControllers = new List<(IDataConsumerDataEntityController, Action<ILantariaDataItem>)>();
					_controllersByEntity.Add(entity.Identifier, entityControllers);
				}
				// Each request on the same entity adds its own pair, so one item can reach several
				// handlers.
				entityControllers.Add((controller, liveDataHandler));

				return true;
			}

			// On failure the caller gets Guid.Empty and nothing is recorded.
			requestId = Guid.Empty;
			return false;
		}

		/// <inheritdoc />
		public void ChangeUpdateRate(Guid liveDataRequestId, TimeSpan updateRate)
		{
			if (_controllerByRequestId.TryGetValue(liveDataRequestId, out var controller))
			{
				ChangeLiveDataUpdateRate(controller, updateRate);
			}
		}

		/// <inheritdoc />
		public void StopLiveData(Guid liveDataRequestId)
		{
			if (_controllerByRequestId.TryGetValue(liveDataRequestId, out var controller))
			{
				// Remove from global data controller
				StopLiveData(controller);

				_controllerByRequestId.Remove(liveDataRequestId);

				// Remove from OpcUa controllers
				if (_controllersByEntity.TryGetValue(controller.EntityIdentifier, out var controllerForEntity))
				{
					// The match is by controller reference. If nothing matches, FirstOrDefault
					// yields a default tuple, Remove returns false and NotSupportedException is
					// thrown, after the request id has already been removed.
					var entry = controllerForEntity.FirstOrDefault(x => x.Item1 == controller);
					if (!controllerForEntity.Remove(entry))
					{
						throw new NotSupportedException();
					}
				}
			}
		}

		/// <inheritdoc />
		public IDataReader GetDataReader(DataFilter dataFilter)
		{
			// Returns null when no reader factory was supplied.
			return _historicalDataReaderGetter?.Invoke(dataFilter);
		}

		/// <inheritdoc />
		protected override void OnStart()
		{
			try
			{
				_queueLengthCounter = PerformanceCounters.Instance.GetQueueLengthCounter(this, _serverInstanceName);

				_opcUaComponent = new DataServerComponent(
					_configuration.Root,
					_serverInstanceName,
					_configuration.TcpPort,
					this,
					_certificate,
					_applicationUri);

				_opcUaComponent.Start();

				// Lists each endpoint URI derived from the configured base addresses, one per
				// line.
				_logger.Information($"OPC-UA Server endpoints: {Environment.NewLine}" + string.Join(Environment.NewLine, _opcUaComponent.Endpoints));

				_logger.Debug("OPC-UA Server certificate: " + _certificate.ToString(true));
			}
			catch (Exception e)
			{
				var message = $"Could not start OPCUA-Server!{Environment.NewLine}" +
							  $"Please make sure widows firewall is configured correctly.{Environment.NewLine}" +
							  $"More details: {e.InnerException?.Message ?? e.Message}";

				_logger.Error(e, message);
				throw;
			}
		}
		/// <inheritdoc />
		protected override void OnStop()
		{
			// The null check makes a second stop, or OnDispose after OnStop, do nothing; the
			// counter is disposed only when a component existed.
			if (_opcUaComponent != null)
			{
				_opcUaComponent.Dispose();
				_opcUaComponent = null;
				_queueLengthCounter.Dispose();
			}
		}

		/// <inheritdoc />
		protected override void OnDispose()
		{
			OnStop();
		}

		/// <inheritdoc />
		protected override void ShareData(IConsumedData inputData)
		{
			// ToArray takes a snapshot of the incoming items before iterating.
			foreach (var item in inputData.Data.ToArray())
			{
				if (_controllersByEntity.TryGetValue(item.EntityIdentifier, out var controllers))
				{
					// Iterating over a copy lets a handler call StopLiveData, which removes from
					// this list, without breaking the enumeration.
					foreach (var controllerWithCallback in controllers.ToArray())
					{
						// Each controller decides, from the data creation flag and the item,
						// whether its handler receives the item.
						if (controllerWithCallback.Item1.AskedByConsumer(inputData.DataCreationFlag, item))
						{
							controllerWithCallback.Item2(item);
						}
					}
				}
			}
		}

		/// <summary>
		/// For example, host SRV01 and server name Plant1 give urn:SRV01:Plant1.
		/// </summary>
		private string BuildApplicationUri(string serverName)
		{
			// ApplicationUri must be set according to structure of the servers availlable in the subject alternative name.
			// cf. https://stackoverflow.com/a/3488113. 
			// Example use: Opc.Ua.Client.Session.Create() calls ValidateServerEndpoints() calls CertificateValidator.ValidateDomains()
			// that controls if ServerUrl's DomainName matches one of the Server Certificate's alternative domain names. 
			return $"urn:{Dns.GetHostName()}:{serverName}";
		}
    }
}
