using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Server.Common;

/// <summary>
/// Represents an interface for writing configuration data.
/// </summary>
public interface IConfigurationWriter
{
    /// <summary>
    /// Writes the specified configuration.
    /// </summary>
    /// <param name="configuration">The configuration to write.</param>
    void WriteConfiguration(LantariaConfiguration configuration);

    /// <summary>
    /// Deletes a configuration revision from archive
    /// </summary>
    /// <param name="revision">
    /// the configuration revision.
    /// </param>
    void DeleteConfiguration(int revision);

    /// <summary>
    /// Writes the specified gateway configuration.
    /// </summary>
    /// <param name="configurationIdentifier">
    /// The configuration identifier.
    /// </param>
    /// <param name="configuration">
    /// The configuration to write.
    /// </param>
    void WriteGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, LantariaConfiguration configuration);

    /// <summary>
    /// Tries to remove the gateway configuration.
    /// </summary>
    /// <param name="configurationIdentifier">
    /// The configuration identifier.
    /// </param>
    /// <param name="revision">
    /// The revision.
    /// </param>
    /// <returns>
    /// true if the specified configuration is removed; false if the configuration is not found.
    /// </returns>
    bool TryRemoveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision);
}
