using System;
using System.Net;
using System.Reflection;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Discovery;
using ch.AlraBex.Lantaria.HostService;
using ch.AlraBex.Lantaria.HostService.Client.Core;
using ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService;
using ch.AlraBex.Lantaria.HostService.Core;
using ch.AlraBex.Lantaria.HostService.Services.Main;
using Xunit;

namespace Lantaria.Tests
{
	[Collection("HostService")]
	public class HostServiceClientTests
	{
		private class HostServiceProgramContext : IExecutionContext
		{
			public Assembly EntryAssembly => typeof(HostServiceCore).Assembly;
			public AssemblyName EntryAssemblyName => EntryAssembly.GetName();
			public string EntryAssemblyLocation => EntryAssembly.Location;
		}

		[Fact]
		public void MainServiceProviderAsksTheHostServiceCoreOverTheChannel()
		{
			ExecutionContext.InitializeWithCustomContext(new HostServiceProgramContext());
			// The programs' assembly initialization (304) stops at its hidden logger name, so the proxies' initializer is run here.
			new ch.AlraBex.Lantaria.HostService.Communication.Client.AssemblyInitializer().InitializeAssembly();
			ushort port = HostServiceTests.GetFreePort();
			var core = new HostServiceCore(port);
			core.Start();
			var connection = new ClientConnection<IHostServiceMainService>(IPAddress.Loopback, port, CommunicationConstants.CERTIFICATE_CN);
			try
			{
				// The host service client builds its connection and main provider in this order.
				var provider = new HostServiceMainServiceProvider(connection, new HostServiceClient("install-1", new LanneNoNetworkNodeService()));
				connection.InitializeConnection();
				Assert.Equal(ConnectionStatus.Connected, connection.ConnectionStatus);
				Assert.Equal(core.InformationalVersion, provider.GetInformalVersion());
				core.Stop();
				Assert.ThrowsAny<Exception>(() => provider.Hello());
			}
			finally
			{
				connection.Dispose();
				core.Stop();
				ExecutionContext.InitializeWithCustomContext(null);
			}
		}
	}
}
