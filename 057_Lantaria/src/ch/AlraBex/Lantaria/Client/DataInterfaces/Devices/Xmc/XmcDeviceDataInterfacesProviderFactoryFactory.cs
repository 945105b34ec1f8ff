/*
 * Singleton entry point that hands out the XMC sub data interface factory and claims the three XMC
 * device types.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc
{
    internal class XmcDeviceDataInterfacesProviderFactoryFactory : IDevicesSubDataInterfaceFactoryFactory
    {
        public static IDevicesSubDataInterfaceFactoryFactory Instance = new XmcDeviceDataInterfacesProviderFactoryFactory();

        private XmcDeviceDataInterfacesProviderFactoryFactory()
        {
        }

        #region IDevicesSubDataInterfaceFactoryFactory Members

        public IDevicesSubDataInterfaceFactory Create()
        {
            return XmcDeviceDataInterfacesProviderFactory.Instance;
        }

        /// <summary>
        /// Fixed name under which this sub data interface is serialized.
        /// </summary>
        public string DevicesSubDataInterfaceSerializationName => "XmcCardSubDataInterface";

        public bool IsApplicable(DeviceTypeInformation deviceTypeInformation)
        {
            // True only for the types in XmcDeviceTypeRegistration.XmcDeviceTypes, matched through
            // List.Contains and therefore through DeviceTypeInformation's equality.
            return XmcDeviceTypeRegistration.XmcDeviceTypes.Contains(deviceTypeInformation);
        }

        #endregion
    }
}
