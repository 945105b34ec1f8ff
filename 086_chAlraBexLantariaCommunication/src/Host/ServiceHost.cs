using System.IO;
using Grpc.Core;
using Grpc.Core.Interceptors;
using Prism.Ioc;
using ProtoBuf.Grpc.Configuration;

namespace ch.AlraBex.Lantaria.Communication.Host;

public sealed class ServiceHost : IDisposable
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServiceHost));

    private readonly string _ipAddress;

    private readonly ushort _port;

    private readonly ushort _retryCount;

    private readonly ServerCredentials _serverCredentials;

    private readonly List<ServerServiceDefinition> _serviceDefinitions = new List<ServerServiceDefinition>();

    private Server _server;

    public ServiceHost(string ipAddress, ushort port, ushort retryCount, string pemCertificate, string pemPrivateKey, IContainerExtension container, IEnumerable<ServiceImplementation> servicesToHost)
    {
        if (container == null)
        {
            throw new ArgumentNullException(nameof(container));
        }
        _ipAddress = ipAddress ?? throw new ArgumentNullException(nameof(ipAddress));
        _port = port;
        _retryCount = retryCount;
        _serverCredentials = new SslServerCredentials(new[] { new KeyCertificatePair(pemCertificate, pemPrivateKey) });

        var binder = new GrpcCoreServerBinder();
        foreach (var serviceImplementation in servicesToHost)
        {
            var service = container.Resolve(serviceImplementation.ServiceType);
            var builder = ServerServiceDefinition.CreateBuilder();
            binder.Bind(builder, serviceImplementation.ImplementationType, null, service);
            var serviceDefinition = builder.Build();
            if (serviceImplementation.Interceptors.Count > 0)
            {
                serviceDefinition = serviceDefinition.Intercept(serviceImplementation.Interceptors.ToArray());
            }
            _serviceDefinitions.Add(serviceDefinition);
        }
    }

    public bool TryStartListening(out ushort usedPort)
    {
        for (var tcpIpPort = (int)_port; tcpIpPort <= _port + _retryCount && tcpIpPort <= ushort.MaxValue; tcpIpPort++)
        {
            var server = new Server(new[] { new ChannelOption(ChannelOptions.SoReuseport, 0) });
            foreach (var serviceDefinition in _serviceDefinitions)
            {
                server.Services.Add(serviceDefinition);
            }
            server.Ports.Add(new ServerPort(_ipAddress, tcpIpPort, _serverCredentials));
            try
            {
                server.Start();
            }
            catch (IOException ex)
            {
                _logger.Debug(ex, $"Unable to listen on {_ipAddress}:{tcpIpPort}");
                server.KillAsync().Wait();
                continue;
            }
            _server = server;
            usedPort = (ushort)server.Ports.First().BoundPort;
            _logger.Information($"Listening on {_ipAddress}:{usedPort}");
            return true;
        }
        usedPort = 0;
        return false;
    }

    public void Dispose()
    {
        var server = _server;
        _server = null;
        server?.ShutdownAsync().Wait();
    }

    private sealed class GrpcCoreServerBinder : ServerBinder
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
