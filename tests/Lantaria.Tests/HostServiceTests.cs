using System.Net;
using System.Reflection;
using System.Net.Sockets;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.HostService;
using ch.AlraBex.Lantaria.HostService.Core;
using ch.AlraBex.Lantaria.HostService.Services.Main;
using Grpc.Core;
using Xunit;

namespace Lantaria.Tests
{
	[Collection("HostService")]
	public class HostServiceTests
	{
		private class HostServiceExecutionContext : IExecutionContext
		{
			public Assembly EntryAssembly => typeof(HostServiceCore).Assembly;

			public AssemblyName EntryAssemblyName => EntryAssembly.GetName();

			public string EntryAssemblyLocation => EntryAssembly.Location;
		}

		internal static ushort GetFreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			ushort port = (ushort)((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		[Fact]
		public void HostServiceCoreAnswersItsMainServiceOverTheTlsClientChannel()
		{
			ExecutionContext.InitializeWithCustomContext(new HostServiceExecutionContext());
			ushort port = GetFreePort();
			HostServiceCore core = new HostServiceCore(port);
			core.Start();
			ServiceConnection connection = new ServiceConnection(IPAddress.Loopback, port, CommunicationConstants.CERTIFICATE_CN);
			Channel channel = null;
			try
			{
				Assert.True(connection.TryConnectChannel(out channel));
				IHostServiceMainService mainService = connection.CreateService<IHostServiceMainService>(channel);
				mainService.Hello();
				Assert.Equal(LantariaEnvironment.Instance.InformationalVersion, mainService.GetInformalVersion().Version);
			}
			finally
			{
				connection.DisconnectChannel(channel);
				core.Stop();
				ExecutionContext.InitializeWithCustomContext(null);
			}
		}
	}
}
