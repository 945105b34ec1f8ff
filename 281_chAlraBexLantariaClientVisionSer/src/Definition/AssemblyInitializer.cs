/*
 * Registers, with the shared proxy factory, how to build the client proxy for IVisionService.
 * After InitializeAssembly runs, the factory can create a VisionServiceProxy for that interface.
 */
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Client;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition
{
    public class AssemblyInitializer : IAssemblyInitializer
    {
        #region public methods

        public void InitializeAssembly()
        {
            // The lambda makes a new VisionServiceProxy on each invocation, passing the factory's
            // connection and token to its constructor.
            ServiceProxyFactory.Instance.RegisterServiceProxyBuilder(typeof(IVisionService), (connectionInfo, cancellationToken) => new VisionServiceProxy(connectionInfo, cancellationToken));
        }

        #endregion
    }
}
