/*
 * Registers a builder delegate with the shared ServiceProxyFactory instance for each of five
 * host-service interfaces (main, licensing, Modbus server management, OPC server management and
 * server management), so the factory can turn a requested interface type plus a ServiceConnection
 * and CancellationToken into a matching client proxy. The registrations exist only after
 * InitializeAssembly has been called.
 */
using System.Threading;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.HostService.Communication.Client.ServiceProxies;
using ch.AlraBex.Lantaria.HostService.Services.Licensing;
using ch.AlraBex.Lantaria.HostService.Services.Main;
using ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.ServerManagement;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.HostService.Communication.Client
{
    /// <summary>
    /// Implements IAssemblyInitializer so that the client side of the host service can supply its
    /// proxy builders through the same initialization contract.
    /// </summary>
    public class AssemblyInitializer : IAssemblyInitializer
    {
        /// <summary>
        /// Takes no input and returns nothing; its only effect is the five registrations, each
        /// keyed by an interface type.
        /// </summary>
        public void InitializeAssembly()
        {
            //Server configuration - there is no server configuration in client assembly
            
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IHostServiceMainService), (ServiceConnection connectionInfos, CancellationToken cancellationToken) =>
            {
                // The builder makes a new proxy on each call and passes the caller's connection
                // and cancellation token to it unchanged.
                return new HostServiceMainServiceProxy(connectionInfos, cancellationToken);
            });
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(ILicensingService), (ServiceConnection connectionInfos, CancellationToken cancellationToken) =>
            {
                return new LicensingServiceProxy(connectionInfos, cancellationToken);
            });
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IModbusServerManagementService), (ServiceConnection connectionInfos, CancellationToken cancellationToken) =>
            {
                return new ModbusServerManagementServiceProxy(connectionInfos, cancellationToken);
            });
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IOpcServerManagementService), (ServiceConnection connectionInfos, CancellationToken cancellationToken) =>
            {
                return new OpcServerManagementServiceProxy(connectionInfos, cancellationToken);
            });
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IServerManagementService), (ServiceConnection connectionInfos, CancellationToken cancellationToken) =>
            {
                // The server-management builder follows the same pattern, with no extra setup
                // beyond the constructor call.
                return new ServerManagementServiceProxy(connectionInfos, cancellationToken);
            });
        }
    }
}
