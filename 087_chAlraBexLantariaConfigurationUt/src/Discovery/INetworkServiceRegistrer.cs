using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
    /// <summary>
    /// Represents a service registrer that registers a LANTARIA network service to the rest of the network
    /// </summary>
    [PublicAPI]
    public interface INetworkServiceRegistrer
    {
        /// <summary>
        /// Registers the service 
        /// </summary>
        void Register() ;
        
        /// <summary>
        /// Unregister the service
        /// </summary>
        void Unregister() ;
    }
}
