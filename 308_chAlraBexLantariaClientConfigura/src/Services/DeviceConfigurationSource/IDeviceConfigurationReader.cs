using ch.AlraBex.Lantaria.Client.Configurator.Common.Services.DeviceConfigurationSource;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services.DeviceConfigurationSource
{
    /// <summary>
    /// A pattern for reading configuration from the device
    /// </summary>
    public interface IDeviceConfigurationReader : IDisposable
    {
        /// <summary>
        /// Occurs when device configuration was read.
        /// </summary>
        event EventHandler<IDeviceConfigurationReader, DeviceConfigurationReadEventArgs> DeviceConfigurationReaden;

        /// <summary>
        /// Gets devices.
        /// </summary>
        /// <value>The devices.</value>
        [NotNull]
        [ItemNotNull]
        IEnumerable<IDeviceInformation> Devices { get; }

        /// <summary>
        /// Reads the specified configuration.
        /// </summary>
        /// <param name="configuration">The configuration to read.</param>
        /// <param name="results">The results.</param>
        void Read([NotNull] [ItemNotNull] LantariaConfiguration configuration, [ItemNotNull] List<DeviceConfigurationReaderResult> results);
    }
}
