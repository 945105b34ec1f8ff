/*
 * Makes three remote services reachable from the client by registering each service interface type
 * with the shared proxy factory, together with a builder that creates the matching proxy. When the
 * factory calls a builder, it supplies a service connection and a cancellation token, and the
 * builder passes both unchanged to the proxy constructor.
 */
using ch.AlraBex.Lantaria.ModbusServer.Communication.Client.ServiceProxies;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Main;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;
using ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.CommunicationMonitoring;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Client;

public class AssemblyInitializer : IAssemblyInitializer
{
    public void InitializeAssembly()
    {
        // Each lambda runs only when it is invoked, so nothing is built here, and every invocation
        // creates a new proxy for the connection and token it receives.
        Lantaria.Communication.Client.ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IModbusServerMainService), (serviceConnection, callContextCancellationToken) => new ModbusServerMainServiceProxy(serviceConnection, callContextCancellationToken));
        Lantaria.Communication.Client.ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(Common.Services.Configuration.IConfigurationService), (serviceConnection, callContextCancellationToken) => new ConfigurationServiceProxy(serviceConnection, callContextCancellationToken));
        Lantaria.Communication.Client.ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(Common.Services.CommunicationMonitoring.ICommunicationMonitoringService), (serviceConnection, callContextCancellationToken) => new CommunicationMonitoringServiceProxy(serviceConnection, callContextCancellationToken));
    }
}
