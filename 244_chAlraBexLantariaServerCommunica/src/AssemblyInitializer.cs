/*
 * Registers one builder per service contract with the shared ServiceProxyFactory instance, so that
 * a client proxy can be built for each of these ten interfaces. Each builder is a lambda that
 * takes the connection information and cancellation token supplied when a proxy is requested, and
 * passes both unchanged to the matching proxy constructor. No proxy is created during registration
 * itself, only when the factory later invokes a builder. These builders are only available to the
 * factory after InitializeAssembly has run.
 */
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Initialization;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.AccessRights;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.AnalysisParameters;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.DataManagement;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.Events;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.HistoricalData;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.LiveData;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.States;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerManagement;
using ch.AlraBex.Lantaria.Server.Communication.Client.ServiceProxies;

namespace ch.AlraBex.Lantaria.Server.Communication.Client
{
    /// <summary>
    /// Class used to populate the ServiceProxy registry with all the service proxies defined in the Client dll.
    /// </summary>
    public class AssemblyInitializer : IAssemblyInitializer
    {

        /// <summary>
        /// Initializes all the service proxies defined in the client dll.
        /// </summary>
        public void InitializeAssembly()
        {
            // Each call pairs an interface type with a proxy class that implements that same
            // interface, such as IAccessRightsService with AccessRightsServiceProxy. A new service
            // needs one more line like this, with both halves matching. The lambda's first
            // argument goes to a constructor parameter of type ServiceConnection, so the factory's
            // builder must supply one.
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IAccessRightsService), (connectionInfo, cancellationToken) => new AccessRightsServiceProxy(connectionInfo, cancellationToken));
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IAnalysisParametersService), (connectionInfo, cancellationToken) => new AnalysisParametersServiceProxy(connectionInfo, cancellationToken));
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IConfigurationService), (connectionInfo, cancellationToken) => new ConfigurationServiceProxy(connectionInfo, cancellationToken));
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IDataManagementService), (connectionInfo, cancellationToken) => new DataManagementServiceProxy(connectionInfo, cancellationToken));
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IEventsService), (connectionInfo, cancellationToken) => new EventsServiceProxy(connectionInfo, cancellationToken));
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IHistoricalDataService), (connectionInfo, cancellationToken) => new HistoricalDataServiceProxy(connectionInfo, cancellationToken));
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(ILiveDataService), (connectionInfo, cancellationToken) => new LiveDataServiceProxy(connectionInfo, cancellationToken));
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IServerInformationService), (connectionInfo, cancellationToken) => new ServerInformationServiceProxy(connectionInfo, cancellationToken));
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IStatesService), (connectionInfo, cancellationToken) => new StatesServiceProxy(connectionInfo, cancellationToken));
            // The lambdas capture nothing from this method, so every proxy built from them depends
            // only on the arguments the factory passes at build time.
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IServerManagementService), (connectionInfo, cancellationToken) => new ServerManagementServiceProxy(connectionInfo, cancellationToken));
        }
    }
}
