using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
    /// <summary>
    /// Represents the main network service of a CMC node<br/>
    /// The main network service is the one that is replied to when a net-list request is sent 
    /// </summary>
    [PublicAPI]
    public interface IMainNetworkService : INetworkService
    {
        /// <summary>
        /// Check if this node's main network service is compatible with the service running on this hardware
        /// </summary>
        bool IsCompatibleWithSoftwareGeneration2 { get; }
    }
}
