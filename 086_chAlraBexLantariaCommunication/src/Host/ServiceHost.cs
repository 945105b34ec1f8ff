using System.IO;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Prism.Ioc;
using ProtoBuf.Grpc.Configuration;

namespace ch.AlraBex.Lantaria.Communication.Host
{
	public class ServiceHost : IDisposable
	{
		private const int MAX_MESSAGE_SIZE = 100 * 1024 * 1024;

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServiceHost));

		private readonly string _ipAddress;
		private readonly ushort _port;
		private readonly ushort _retryCount;
		private readonly string _pemCertificate;
		private readonly string _pemPrivateKey;
		private readonly IContainerExtension _container;
		private readonly List<ServiceImplementation> _services;

		private Server _server;

		public ServiceHost(string ipAddress, ushort port, ushort retryCount, string pemCertificate, string pemPrivateKey, IContainerExtension container, List<ServiceImplementation> services)
		{
			_ipAddress = ipAddress ?? throw new ArgumentNullException(nameof(ipAddress));
			_port = port;
			_retryCount = retryCount;
			_pemCertificate = pemCertificate ?? throw new ArgumentNullException(nameof(pemCertificate));
			_pemPrivateKey = pemPrivateKey ?? throw new ArgumentNullException(nameof(pemPrivateKey));
			_container = container ?? throw new ArgumentNullException(nameof(container));
			_services = services ?? throw new ArgumentNullException(nameof(services));
		}

		public bool TryStartListening(out ushort usedPort)
		{
			var definitions = _services.Select(BuildServiceDefinition).ToList();
			var credentials = new SslServerCredentials(new[] { new KeyCertificatePair(_pemCertificate, _pemPrivateKey) });
			for (int port = _port; port <= _port + _retryCount && port <= ushort.MaxValue; port++)
			{
				var server = new Server(new[]
				{
					new ChannelOption(ChannelOptions.MaxReceiveMessageLength, MAX_MESSAGE_SIZE),
					new ChannelOption(ChannelOptions.MaxSendMessageLength, MAX_MESSAGE_SIZE),
					new ChannelOption(ChannelOptions.SoReuseport, 0)
				});
				foreach (var definition in definitions)
				{
					server.Services.Add(definition);
				}

				server.Ports.Add(new ServerPort(_ipAddress, port, credentials));
				try
				{
					server.Start();
					_server = server;
					usedPort = (ushort)server.Ports.First().BoundPort;
					_logger.Information("Services listening on {Address}:{Port}", _ipAddress, usedPort);
					return true;
				}
				catch (IOException ex)
				{
					_logger.Debug(ex, "Unable to listen on {Address}:{Port}", _ipAddress, port);
					server.KillAsync().Wait();
				}
			}

			usedPort = 0;
			return false;
		}

		private ServerServiceDefinition BuildServiceDefinition(ServiceImplementation implementation)
		{
			var service = _container.IsRegistered(implementation.ServiceType)
				? _container.Resolve(implementation.ServiceType)
				: _container.Resolve(implementation.ImplementationType);
			var builder = ServerServiceDefinition.CreateBuilder();
			new GrpcCoreServerBinder().Bind(builder, implementation.ImplementationType, null, service);
			var definition = builder.Build();
			if (implementation.Interceptors.Count > 0)
			{
				definition = definition.Intercept(implementation.Interceptors.ToArray());
			}

			return definition;
		}

		public void Dispose()
		{
			var server = _server;
			_server = null;
			if (server != null)
			{
				try
				{
					server.ShutdownAsync().Wait(TimeSpan.FromSeconds(5));
				}
				catch (Exception ex)
				{
					_logger.Error(ex, "Error while stopping the service host");
				}
			}
		}

		private class GrpcCoreServerBinder : ServerBinder
		{
			protected override bool TryBind<TService, TRequest, TResponse>(ServiceBindContext bindContext, Method<TRequest, TResponse> method, MethodStub<TService> stub)
			{
				var builder = (ServerServiceDefinition.Builder)bindContext.State;
				switch (method.Type)
				{
					case MethodType.Unary:
						builder.AddMethod(method, stub.CreateDelegate<UnaryServerMethod<TRequest, TResponse>>());
						break;
					case MethodType.ClientStreaming:
						builder.AddMethod(method, stub.CreateDelegate<ClientStreamingServerMethod<TRequest, TResponse>>());
						break;
					case MethodType.ServerStreaming:
						builder.AddMethod(method, stub.CreateDelegate<ServerStreamingServerMethod<TRequest, TResponse>>());
						break;
					case MethodType.DuplexStreaming:
						builder.AddMethod(method, stub.CreateDelegate<DuplexStreamingServerMethod<TRequest, TResponse>>());
						break;
					default:
						return false;
				}

				return true;
			}
		}
	}
}
