using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository
{
	/// <summary>
	/// Defines the way to write <see cref="LantariaConfiguration"/>
	/// in the <see cref="IDataRepository"/>.
	/// </summary>
	public interface IConfigurationWriter
	{
		/// <summary>
		/// Stores a configuration so that it can be read back later as the current one.
		/// </summary>
		void WriteConfiguration(LantariaConfiguration configuration);

		/// <summary>
		/// Removes the configuration stored under this revision number.
		/// </summary>
		void DeleteConfiguration(int revision);

		/// <summary>
		/// Stores a configuration for one gateway, kept apart from the repository's own
		/// configurations.
		/// </summary>
		void WriteGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, LantariaConfiguration configuration);

		/// <summary>
		/// Returns false when nothing was removed for this gateway and revision.
		/// </summary>
		bool TryRemoveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision);
	}
}
