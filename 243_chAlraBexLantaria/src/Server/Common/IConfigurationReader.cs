using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents an interface for reading configuration data.
/// </summary>
public interface IConfigurationReader
{
    /// <summary>
    /// Gets the current configuration.
    /// </summary>
    /// <returns>The current <see cref="LantariaConfiguration"/> object if exist; otherwise, <c>null</c>.</returns>
    LantariaConfiguration GetCurrentConfiguration();

    /// <summary>
    /// Tries to get infomation the current configuration.
    /// </summary>
    /// <param name="configurationInformation">When this method returns, contains the <see cref="ConfigurationInformation"/> object if found; otherwise, null.</param>
    /// <returns>true, if the configuraiton information is found; false otherwise.</returns>
    bool TryGetCurrentConfigurationInformation(out ConfigurationInformation configurationInformation);

    /// <summary>
    /// Gets the active configuration.
    /// </summary>
    /// <returns>The active <see cref="LantariaConfiguration"/> object; otherwise, <c>null</c>.</returns>
    LantariaConfiguration GetActiveConfiguration();

    /// <summary>
    /// Try to get configuration information for the active configuration.
    /// </summary>
    /// <param name="configurationInformation">When this method returns, contains the <see cref="ConfigurationInformation"/> object if found; otherwise, <c>null</c>.</param>
    /// <returns>true, if the configuration information is found; false, otherwise.</returns>
    bool TryGetActiveConfigurationInformation(out ConfigurationInformation configurationInformation);

    /// <summary>
    /// Tries to get the <see cref="ConfigurationInformation"/> object for the specific revision.
    /// </summary>
    /// <param name="revision">The revision of the requested configuration.</param>
    /// <param name="configurationInformation">When this method returns, contains the <see cref="ConfigurationInformation"/> object if found; otherwise, <c>null</c>.</param>
    /// <returns>true if the configuration information is found; otherwise, false.</returns>
    bool TryGetConfigurationInformation(int revision, out ConfigurationInformation configurationInformation);

    /// <summary>
    /// Gets the <see cref="LantariaConfiguration"/> object for a specific revision.
    /// </summary>
    /// <param name="revision">The revision of the requested configuration.</param>
    /// <exception cref="LantariaException">Failed to deserialize the configuration.</exception>
    /// <returns>A <see cref="LantariaConfiguration"/> object for the corresponding revision if it exist; otherwise, <c>null</c>.</returns>
    LantariaConfiguration GetConfiguration(int revision);

    /// <summary>
    /// Gets the revision numbers of all available configurations.
    /// </summary>
    /// <returns>An enumerable of revision numbers.</returns>
    IEnumerable<int> GetRevisions();

    /// <summary>
    /// Gets the configuration identifiers of all gateways.
    /// </summary>
    /// <returns>
    /// An enumerable collection of configuration identifiers.
    /// </returns>
    IEnumerable<LantariaConfigurationIdentifier> GetGateways();

    /// <summary>
    /// Gets all the available revisions of the provided gateway
    /// </summary>
    /// <param name="configurationIdentifier">
    /// The configuration identifier.
    /// </param>
    /// <returns>
    /// An enumerable with all available revisions.
    /// </returns>
    IEnumerable<int> GetGatewayConfigurationRevisions(LantariaConfigurationIdentifier configurationIdentifier);

    /// <summary>
    /// Tries to get the last revision of the gateway configuration
    /// </summary>
    /// <param name="configurationIdentifier">
    /// The configuration identifier.
    /// </param>
    /// <param name="configuration">
    /// When this method execution returns, the configuration of the specified key, if the key is found;
    /// otherwise, null. This parameter is passed uninitialized.
    /// </param>
    /// <returns>
    /// true if the configuration is found; otherwise, false.
    /// </returns>
    bool TryGetLastGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, out LantariaConfiguration configuration);

    /// <summary>
    /// Tries to get the gateway configuration.
    /// </summary>
    /// <param name="configurationIdentifier">
    /// The configuration identifier.
    /// </param>
    /// <param name="revision">The revision.</param>
    /// <param name="configuration">
    /// When this method execution returns, the configuration of the specified key, if the key is found;
    /// otherwise, null. This parameter is passed uninitialized.
    /// </param>
    /// <returns>
    /// true if the configuration is found; otherwise, false.
    /// </returns>
    bool TryGetGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision, out LantariaConfiguration configuration);

    /// <summary>
    /// Gets the gateway active configurations corresponding to the specified ids.
    /// </summary>
    /// <param name="configurationIdentifiers">
    /// The configuration identifiers.
    /// </param>
    /// <returns>
    /// Returns an enumeration of LantariaConfigurationContainer.
    /// </returns>
    IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations(IEnumerable<LantariaConfigurationIdentifier> configurationIdentifiers);

    /// <summary>
    /// Gets all the gateway active configurations.
    /// </summary>
    /// <returns>
    /// Returns an enumeration of LantariaConfigurationContainer.
    /// </returns>
    IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations();
}
