using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Gateways;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Two-way lookup between gateway identifiers and configuration identifiers. Both Try methods
    /// return false when no mapping is stored rather than throwing, so callers must check the
    /// result before using the out value. Saving an empty configuration identifier resets the
    /// mapping for that gateway.
    /// </summary>
    public interface IGatewayConfigurationIdentifierMappingService
    {
        /// <summary>
        /// Tries to get the configuration identifier for a specific gateway.
        /// </summary>
        /// <param name="gatewayId">The gateway identifier.</param>
        /// <param name="configurationIdentifier">The configuration identifier (if the method returns true).</param>
        /// <returns>True if the configuration identifier was found in the service. False otherwise.</returns>
        bool TryGetConfigurationIdentifierForGateway (Guid gatewayId, out LantariaConfigurationIdentifier configurationIdentifier);

        /// <summary>
        /// Tries to get the gateway identifier for a specific configuration identifier.
        /// </summary>
        /// <param name="configurationIdentifier">The configuration identifier.</param>
        /// <param name="gatewayId">The gateway identifier (if the method returns true).</param>
        /// <returns>True if the gateway identifier was found in the service. False otherwise.</returns>
        bool TryGetGatewayForConfigurationIdentifier (LantariaConfigurationIdentifier configurationIdentifier,
                                                      out Guid gatewayId);

        /// <summary>
        /// Saves the configuration identifier for gateway.
        /// </summary>
        /// <param name="gateway">The gateway.</param>
        /// <param name="configurationIdentifier">The configuration identifier (can be empty if the user want to reset the mapping.</param>
        void SaveConfigurationIdentifierForGateway (Gateway                    gateway,
                                                    LantariaConfigurationIdentifier configurationIdentifier);
    }
}
