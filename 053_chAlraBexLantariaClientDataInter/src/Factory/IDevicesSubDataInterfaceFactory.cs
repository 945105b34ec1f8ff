using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using System.Collections.Generic;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory
{
    /// <summary>
    /// Interface for a ISubSystemDevicesDataInterface factory.
    /// </summary>
    public interface IDevicesSubDataInterfaceFactory
    {
        /// <summary>
        /// Gets the package identifier associated with this factory/SubSystemDevicesDataInterface.
        /// </summary>
        PackageIdentifier PackageIdentifier { get; }

        /// <summary>
        /// Creates an instance of the SubSystemDevicesDataInterface.
        /// </summary>
        /// <param name="connectorsConfigurations">The configurations with which to create the SubSystemDevicesDataInterface.</param>
        /// <returns>The created instance.</returns>
        ISubSystemDevicesDataInterface CreateSubDataInterface ( IEnumerable<IConnectorConfiguration> connectorsConfigurations );

        /// <summary>
        /// Creates an instance of the SubSystemDevicesDataInterface.
        /// </summary>
        /// <param name="reader">The device stream with which that created the SubSystemDevicesDataInterface.</param>
        /// <returns>The created instance.</returns>
        ISubSystemDevicesDataInterface CreateSubDataInterface ( XmlReader reader );
    }
}
