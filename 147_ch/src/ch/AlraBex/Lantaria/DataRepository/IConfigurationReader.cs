using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository
{
	/// <summary>
	/// Defines the way to read <see cref="LantariaConfiguration"/>
	/// in the <see cref="IDataRepository"/>.
	/// </summary>
	public interface IConfigurationReader
	{
		/// <summary>
		/// Gets the current configuration.
		/// </summary>
		/// <remarks>
		/// Returns the <see cref="LantariaConfiguration"/> that was previously set via a <see cref="IConfigurationWriter"/>.
		/// </remarks>
		LantariaConfiguration GetCurrentConfiguration();

		/// <summary>
		/// Gets the active configuration if there is one, may be null.
		/// </summary>
		/// <remarks>
		/// Returns the <see cref="LantariaConfiguration"/> that is loaded.
		/// <para>
		/// Note, LANTARIA2: if there is no install Sensor,  an empty device configuration is returned.
		/// </para>
		/// </remarks>
		LantariaConfiguration GetActiveConfiguration();

		/// <summary>
		/// Returns false when the repository has no current configuration to describe.
		/// </summary>
		bool TryGetCurrentConfigurationInformation(out ConfigurationInformation configurationInformation);
		/// <summary>
		/// Returns false when no configuration is active, which the active configuration getter
		/// allows.
		/// </summary>
		bool TryGetActiveConfigurationInformation(out ConfigurationInformation configurationInformation);
		/// <summary>
		/// Returns false when no configuration exists with this revision number.
		/// </summary>
		bool TryGetConfigurationInformation(int revision, out ConfigurationInformation configurationInformation);

        /// <summary>
        /// Gets the <see cref="LantariaConfiguration"/> corresponding to the revision number or null if
        /// the <see cref="IDataRepository"/> doesn't support <see cref="LantariaConfiguration"/> or
        /// if no <see cref="LantariaConfiguration"/> exists with this revision number.
        /// </summary>
        LantariaConfiguration GetConfiguration(int revision);

		/// <summary>
		/// Gets the <see cref="LantariaConfiguration"/>'s revision number.
		/// </summary>
		/// <remarks>
		/// Returns all revision numbers available in the <see cref="IDataRepository"/> or empty
		/// if the <see cref="IDataRepository"/> doesn't support <see cref="LantariaConfiguration"/> or
		/// if no <see cref="LantariaConfiguration"/> are available in the <see cref="IDataRepository"/>.
		/// </remarks>
		IEnumerable<int> GetRevisions();

		/// <summary>
		/// Returns every stored configuration, one per available revision.
		/// </summary>
		IEnumerable<LantariaConfiguration> GetConfigurations();

		/// <summary>
		/// Lists the revision numbers stored for one gateway, identified by its configuration
		/// identifier.
		/// </summary>
		IEnumerable<int> GetGatewayConfigurationRevisions(LantariaConfigurationIdentifier configurationIdentifier);

		/// <summary>
		/// Lists the identifiers of all gateways that have configurations stored in this
		/// repository.
		/// </summary>
		IEnumerable<LantariaConfigurationIdentifier> GetGateways();

		/// <summary>
		/// Returns false when the gateway has no active configuration.
		/// </summary>
		bool TryGetActiveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, out LantariaConfiguration configuration);

		/// <summary>
		/// Returns false when this gateway has no configuration with this revision.
		/// </summary>
		bool TryGetGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision, out LantariaConfiguration configuration);

		/// <summary>
		/// Returns the active configuration of every known gateway.
		/// </summary>
		IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations();

		/// <summary>
		/// Same as the overload above, but limited to the given gateway identifiers.
		/// </summary>
		IEnumerable<LantariaConfigurationContainer> GetGatewayActiveConfigurations(IEnumerable<LantariaConfigurationIdentifier> configurationIdentifiers);
	}
}
