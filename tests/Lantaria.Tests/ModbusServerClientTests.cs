using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Windows.Prism;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Communication.Host;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.ModbusServer;
using ch.AlraBex.Lantaria.ModbusServer.ClientCore;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.CommunicationMonitoring;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Main;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Server.Services.CommunicationMonitoring;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Server.Services.Configuration;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Server.Services.Main;
using ch.AlraBex.Lantaria.ModbusServer.Core;
using ch.AlraBex.Lantaria.ModbusServer.Utils;
using Prism.Ioc;
using Xunit;

namespace Lantaria.Tests
{
	[Collection("HostService")]
	public class ModbusServerClientTests
	{
		[Fact]
		public void ClientConnectsToTheModbusServerServicesAndNoticesTheirLoss()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			var systemConfigurationFile = new FileInfo(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".vssyscfg"));
			ModbusServerSystemConfiguration.CreateSystemConfigurationFile(systemConfigurationFile, "modbus.db", "Modbus 1", port);
			// The core hosts its services this way once configured; its Modbus server configuration
			// cannot be built here, as the configuration model's property names are hidden strings.
			var core = new CoreManager(null, new ModbusServerSystemConfiguration(systemConfigurationFile));
			var container = PrismContainer.CreateContainer();
			container.RegisterInstance(typeof(ICoreManager), core);
			container.RegisterSingleton<IModbusServerMainService, ModbusServerMainService>();
			container.RegisterSingleton<IConfigurationService, ConfigurationService>();
			container.RegisterSingleton<ICommunicationMonitoringService, CommunicationMonitoringService>();
			var services = new List<ServiceImplementation>
			{
				new ServiceImplementation(typeof(IModbusServerMainService), typeof(ModbusServerMainService)),
				new ServiceImplementation(typeof(IConfigurationService), typeof(ConfigurationService)),
				new ServiceImplementation(typeof(ICommunicationMonitoringService), typeof(CommunicationMonitoringService))
			};
			ServiceHost host;
			using (var certificate = HostCertificateHelper.GetCertificate("Lantaria.Modbus.Server"))
			{
				host = new ServiceHost(IPAddress.Loopback.ToString(), (ushort)port, 0, certificate.GetPemCertificate(), certificate.GetPemPrivateKey(), container, services);
			}
			Assert.True(host.TryStartListening(out _));
			// The programs' assembly initialization (304) stops at its hidden logger name, so the proxies' initializer is run here.
			new ch.AlraBex.Lantaria.ModbusServer.Communication.Client.AssemblyInitializer().InitializeAssembly();
			var client = new ModbusServerClient(new SpecifiedModbusServerIdentifier("127.0.0.1", port, "Unnamed"));
			var connectionLost = new ManualResetEventSlim();
			client.ConnectionLost += (sender, args) => connectionLost.Set();
			try
			{
				client.Connect();
				Assert.Equal(ConnectedObjectConnectionState.Connected, client.ConnectionState);
				Assert.Equal("Modbus 1", client.InstanceName);
				using (var connection = new ClientConnection<IModbusServerMainService>(IPAddress.Loopback, (ushort)port, "Lantaria.Modbus.Server"))
				{
					connection.GetService<IModbusServerMainService>();
					connection.InitializeConnection();
					connection.ClearServices();
					Assert.NotNull(connection.GetService<IModbusServerMainService>());
				}
				host.Dispose();
				Assert.True(connectionLost.Wait(TimeSpan.FromSeconds(20)));
				Assert.Equal(ConnectedObjectConnectionState.Recovering, client.ConnectionState);
			}
			finally
			{
				client.Disconnect();
				host.Dispose();
				systemConfigurationFile.Delete();
			}
		}

		[Fact]
		public void ClientForTheLoopbackAddressCountsAsLocal()
		{
			var client = new ModbusServerClient(new SpecifiedModbusServerIdentifier("127.0.0.1", 1, "Unnamed"));
			try
			{
				client.Connect();
				Assert.True(client.IsLocal);
			}
			finally
			{
				client.Disconnect();
			}
		}
	}
}
