using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository
{
	/// <summary>
	/// Defines the way to access to <see cref="LantariaConfiguration"/> stored in the <see cref="IDataRepository"/>.
	/// </summary>
	public interface IConfigurationAccess
	{
		/// <summary>
		/// Gets the configuration reader.
		/// </summary>
		/// <remarks>
		/// Gets the <see cref="IConfigurationReader"/> instance that can be used to read configuration.
		/// </remarks>
		IConfigurationReader GetReader();

		/// <summary>
		/// Gets the configuration writer.
		/// </summary>
		/// <remarks>
		/// Gets the <see cref="IConfigurationWriter"/> instance that can be used to write configuration.
		/// </remarks>
		IConfigurationWriter GetWriter();


	}
}
