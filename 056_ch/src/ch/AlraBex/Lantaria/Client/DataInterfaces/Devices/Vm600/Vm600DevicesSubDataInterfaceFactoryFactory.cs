using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600
{
    internal class Vm600DevicesSubDataInterfaceFactory : IDevicesSubDataInterfaceFactory
    {
        public static Vm600DevicesSubDataInterfaceFactory Instance = new Vm600DevicesSubDataInterfaceFactory();

        public PackageIdentifier PackageIdentifier => GlobalProvider.PackageId;

        private Vm600DevicesSubDataInterfaceFactory()
        {
        }

        public ISubSystemDevicesDataInterface CreateSubDataInterface(IEnumerable<IConnectorConfiguration> connectorsConfigurations)
        {
            if (connectorsConfigurations == null)
            {
                return null;
            }
            string clientName = ((System.Reflection.AssemblyTitleAttribute)System.Attribute.GetCustomAttribute(ExecutionContext.Instance.EntryAssembly,
                                                                                                               typeof(System.Reflection.AssemblyTitleAttribute), false)).Title;
            return new Vm600DataInterface(connectorsConfigurations.OfType<Vm600DataInterfaceConnectorConfiguration>(), clientName);
        }

        public ISubSystemDevicesDataInterface CreateSubDataInterface(XmlReader reader)
        {
            return new Vm600DataInterface(reader);
        }
    }

    internal class Vm600DevicesSubDataInterfaceFactoryFactory : IDevicesSubDataInterfaceFactoryFactory
    {
        public static Vm600DevicesSubDataInterfaceFactoryFactory Instance = new Vm600DevicesSubDataInterfaceFactoryFactory();

        private static readonly List<DeviceTypeInformation> Vm600DeviceTypes = new List<DeviceTypeInformation>
        {
            Mpc4g2DeviceTypeRegistration.Mpc4g2StandardType,
            Mpc4g2DeviceTypeRegistration.Mpc4g2SilType,
            Cpu.CpuDeviceTypeRegistration.CpuType,
            XmxDeviceTypes.XmvType,
            XmxDeviceTypes.XmvsType
        };

        public string DevicesSubDataInterfaceSerializationName => SerializationDefinitions.SUB_DATA_INTERFACE_ELEMENT_NAME;

        private Vm600DevicesSubDataInterfaceFactoryFactory()
        {
        }

        public IDevicesSubDataInterfaceFactory Create()
        {
            return Vm600DevicesSubDataInterfaceFactory.Instance;
        }

        public bool IsApplicable(DeviceTypeInformation deviceTypeInformation)
        {
            return Vm600DeviceTypes.Contains(deviceTypeInformation);
        }
    }
}
