using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using System;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory
{
    /// <summary>
    /// Interface for a factory of <see cref="IDevicesSubDataInterfaceFactory"/> instances.
    /// </summary>
    public interface IDevicesSubDataInterfaceFactoryFactory
    {
        /// <summary>
        /// Gets the type name of the SubDevicesDataInterface created by this factory as serialized using DataContractSerializer.
        /// </summary>
        String DevicesSubDataInterfaceSerializationName { get; }

        /// <summary>
        /// Creates an instance of a derived type of <see cref="IDevicesSubDataInterfaceFactory"/>.
        /// </summary>
        IDevicesSubDataInterfaceFactory Create ();

        /// <summary>
        /// Indicates if the this factory creates the appropriate <see cref="ISubSystemDevicesDataInterface"/> instances to
        /// manage the provided <see cref="DeviceTypeInformation"/>.
        /// </summary>
        /// <param name="deviceTypeInformation">The type for which this factory should create instances of <see cref="ISubSystemDevicesDataInterface"/>.</param>
        /// <returns>True if the specified device type is supported by this factory, false otherwise.</returns>
        Boolean IsApplicable ( DeviceTypeInformation deviceTypeInformation );
    }
}
