using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.DeviceConfigurationSource;
using ch.AlraBex.Lantaria.Client.Configurator.Common;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services.DeviceConfigurationSource
{
    /// <summary>
    /// A pattern for reader factory
    /// </summary>
    public interface IDeviceConfigurationReaderFactory
    {
        /// <summary>
        /// Gets the package identifier.
        /// </summary>
        /// <value>The package identifier.</value>
        PackageIdentifier PackageIdentifier { get; }

        /// <summary>
        /// Creates the reader.
        /// </summary>
        /// <returns>Instance of reader.</returns>
        IDeviceConfigurationReader CreateReader();
    }
}
