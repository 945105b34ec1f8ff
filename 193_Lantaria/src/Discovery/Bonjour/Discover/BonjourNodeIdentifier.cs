using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;

namespace Lantaria.Discovery.Bonjour.Discover
{
    /// <summary>
    /// Base class for bonjour-discovery
    /// </summary>
    public abstract class BonjourNodeIdentifier : INetworkNodeIdentifier
    {
        /// <summary>
        /// The name of the service provided by the Bonjour node
        /// </summary>
        public string ServiceName { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BonjourNodeIdentifier"/> class.
        /// </summary>
        /// <param name="serviceName">The name of the service provided by the Bonjour node</param>
        protected BonjourNodeIdentifier(string serviceName)
        {
            // ServiceName is also what ToString returns, so it serves as the text form of the node
            // identifier.
            this.ServiceName = serviceName;
        }

        /// <summary>
        /// Gets the GUID defining the network node type.
        /// </summary>
        public abstract Guid NetworkNodeType { get; }

        /// <summary>
        /// Gets the node name.
        /// </summary>
        public abstract string NodeName { get; }

        /// <summary>
        /// Node identifier as text.
        /// </summary>
        /// <returns></returns>
        public override string ToString() => ServiceName;
    }
}
