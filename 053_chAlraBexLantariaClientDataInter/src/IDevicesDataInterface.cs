using ch.AlraBex.Lantaria.Connectivity;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
    /// <summary>
    /// Interface for the main data interface of a data interface that manages devices.
    /// </summary>
    public interface IDevicesDataInterface : IDataInterface, IMultiConnectedObject<IDataInterface, ISubDataInterface>
    {
        /// <summary>
        /// This exposes the sub objects typed as IDeviceSubDataInterface, so callers of this
        /// interface need no cast from ISubDataInterface.
        /// </summary>
        IEnumerable<IDeviceSubDataInterface> SubConnectedObjects { get; }

        /// <summary>
        /// Defines if the implementation will detect conflicting identifiers between devices running on the same endpoint
        /// and will report them to the <see cref="DataInterfaces.Configuration.Conflict.DataInterfaceConfigurationConflictControlBlock"/> when loading device configurations.
        /// When this is true, the implementation must use the method <see cref="ISubSystemDevicesDataInterface.ReadConfigurationAndUpdateSubDataInterfaces"/> to read configurations, and must set the
        /// handlesDevicesConfigurationConflicts argument to true.
        /// This causes the devices to be read in two passes - first to read the device tag and identifier only, then for the devices with no ID conflicts, to read the full configuration.
        /// This ensures that devices that would be provided with duplicate ID's create a configuration conflict that can be handled by the CymeDor configuration client
        /// (which can then auto repair if enabled).
        /// </summary>
        bool HandleDevicesConfigurationConflicts { get; }

        /// <summary>
        /// Indicates that drivers should be automatically started as part of the configuration update.  
        /// Normally this is done in order to connect to the device and begin communication, but if there is a configuration conflict that should be resolved first, this must be delayed.
        /// </summary>
        bool StartDataInterfacesDrivers { get; }
    }
}
