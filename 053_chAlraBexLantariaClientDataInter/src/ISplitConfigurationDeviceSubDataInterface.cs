using System;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
    /// <summary>
    /// Interface for a sub data interface that handle split device configurations.
    /// </summary>
    public interface ISplitConfigurationDeviceSubDataInterface : ISubDataInterface
    {

        /// <summary>
        /// Gets a string representation of the hash for the provided CymeDor configuration.
        /// </summary>
        /// <param name="cymeDorConfiguration">The CymeDor configuration for which to create the hash.</param>
        /// <returns>The string representation of the hash of the provided CymeDor configuration.</returns>
        String GetCymedorConfigurationHash ( String cymeDorConfiguration );
    }
}
