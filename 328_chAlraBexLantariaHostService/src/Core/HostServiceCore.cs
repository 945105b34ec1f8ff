using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using ch.AlraBex.Lantaria.Common.Windows.Prism;
using ch.AlraBex.Lantaria.Communication.Host;
using ch.AlraBex.Lantaria.Discovery;
using ch.AlraBex.Lantaria.Discovery.CustomBonjour;
using ch.AlraBex.Lantaria.HostService.Services.Licensing;
using ch.AlraBex.Lantaria.HostService.Services.Main;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.ServerManagement;
using ch.AlraBex.Lantaria.Server.Common;
using Lantaria.Discovery.Bonjour.Discover;
using Prism.Ioc;

namespace ch.AlraBex.Lantaria.HostService.Core
{
	public class HostServiceCore
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HostServiceCore));

		private readonly List<ServiceImplementation> _servicesToHost = new List<ServiceImplementation>
		{
			new ServiceImplementation(typeof(IHostServiceMainService), typeof(HostServiceMainService)),
			new ServiceImplementation(typeof(ILicensingService), typeof(LicensingService)),
			new ServiceImplementation(typeof(IServerManagementService), typeof(ServerManagementService)),
			new ServiceImplementation(typeof(IOpcServerManagementService), typeof(OpcServerManagementService)),
			new ServiceImplementation(typeof(IModbusServerManagementService), typeof(ModbusServerManagementService))
		};

		private readonly IContainerExtension _containerExtension;

		private readonly ushort _port;

		private ServiceHost _serviceHost;

		private BonjourService _bonjourService;

		public string InformationalVersion => LantariaEnvironment.Instance.InformationalVersion;

		public HostServiceCore()
			: this(CommunicationConstants.TCP_IP_PORT)
		{
		}

		public HostServiceCore(ushort port)
		{
			_port = port;
			_containerExtension = PrismContainer.CreateContainer();
			_containerExtension.RegisterSingleton<IHostServiceMainService, HostServiceMainService>();
			_containerExtension.RegisterSingleton<ILicensingService, LicensingService>();
			_containerExtension.RegisterSingleton<IServerManagementService, ServerManagementService>();
			_containerExtension.RegisterSingleton<IOpcServerManagementService, OpcServerManagementService>();
			_containerExtension.RegisterSingleton<IModbusServerManagementService, ModbusServerManagementService>();
		}

		public void Start()
		{
			_logger.Information($"Publishing the host services on port {_port}");
			using (var certificate = HostCertificateHelper.GetCertificate(CommunicationConstants.CERTIFICATE_CN))
			{
				_serviceHost = new ServiceHost(IPAddress.Any.ToString(), _port, 0, certificate.GetPemCertificate(), certificate.GetPemPrivateKey(), _containerExtension, _servicesToHost);
			}
			if (!_serviceHost.TryStartListening(out _))
			{
				_serviceHost.Dispose();
				_serviceHost = null;
				throw new IOException($"Unable to use the TCP/IP port {_port}. Maybe another instance of the host service is already running?");
			}
			_bonjourService = new BonjourService(new CustomBonjourHostServiceNodeIdentifier(TemporaryUtils.InstallNumber), CustomBonjourHostServiceFactory.Instance.ServiceType, CustomBonjourHostServiceFactory.Instance.Domain, _port);
			_bonjourService.Parameters.Add(LanneNoNetworkNodeService.SW_VERSION_KEY, InformationalVersion);
			_bonjourService.Parameters.Add(LanneNoNetworkNodeService.INTERFACE_VERSION_KEY, CommunicationConstants.CurrentHostServiceVersion.ToString());
			_bonjourService.Register();
			_logger.Information("The host services are published");
		}

		public void Stop()
		{
			_logger.Information("Unpublishing the host services");
			_bonjourService?.Unregister();
			_bonjourService = null;
			_serviceHost?.Dispose();
			_serviceHost = null;
			foreach (var serviceImplementation in _servicesToHost)
			{
				if (_containerExtension.Resolve(serviceImplementation.ServiceType) is IDisposable disposable)
				{
					disposable.Dispose();
				}
			}
		}
	}
}
