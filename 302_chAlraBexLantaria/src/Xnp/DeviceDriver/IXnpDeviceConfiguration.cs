using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IXnpDeviceConfiguration
    {
        /// <summary>
        /// The minimum schema version that contains new persistance features
        /// </summary>
        int MinSchemaWithNewPersistance { get; }

        /// <summary>
        /// Reads the configuration id out of a module configuration string.
        /// </summary>
        int GetConfigId(string moduleConfiguration);

        /// <summary>
        /// Generate the configuration for the device.
        /// </summary>
        /// <param name="module">The device.</param>
        /// <param name="activationDateTime">The current time.</param>
        /// <returns>The configuration</returns>
        string WriteForDevice(IXnpDevice module, DateTime activationDateTime, int? configId = null);

        /// <summary>
        /// false means invalid; errorsList holds the messages.
        /// </summary>
        bool ValidateDeviceConfiguration(XDocument deviceConfiguration, out IEnumerable<string> errorsList);
    }
}
