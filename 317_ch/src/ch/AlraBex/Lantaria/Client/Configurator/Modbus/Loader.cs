/*
 * Hooks the Modbus configurator package into AbstractLoader. Package returns
 * ModbusGlobalProvider.PackageId. GetContentDefinition reads an XML content definition embedded in
 * the executing assembly. RegisterTreeNodeBuilders adds Hardware-view tree builders for network
 * and serial Modbus devices, and Load has an empty body.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes;
using LantariaConfigurator.Modbus.Configurator;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus
{
    public class Loader : AbstractLoader
    {
        public override PackageIdentifier Package => ModbusGlobalProvider.PackageId;

        public override XmlDocument GetContentDefinition()
        {
            // The manifest resource name must match exactly. GetManifestResourceStream returns
            // null for an unknown name, so this method then returns null instead of throwing.
            using (Stream stream =
                Assembly.GetExecutingAssembly().GetManifestResourceStream("Lantaria.Client.Configurator.Modbus.Lantaria.Configurator.Contents.xml"))
            {
                if (stream != null)
                {
                    var document = new XmlDocument();
                    // Malformed XML makes Load throw. The using block still disposes the stream.
                    document.Load(stream);
                    return document;
                }

                return null;
            }
        }

        /// <summary>
        /// The body is empty, so calling Load has no effect.
        /// </summary>
        public override void Load()
        {
        }

        public override void RegisterTreeNodeBuilders()
        {
            // Each builder wraps the device in a node from ConfiguratorGraphFactory.GetNode, which
            // carries a configurator built from that device. The two registrations differ only in
            // device, tree node and configurator types, so another device type would need its own
            // registration.
            ConfiguratorTreeFactory.RegisterHierarchicalBuilder<NetworkModbusDevice>(ConfigurationView.Hardware,
                new ConfiguratorHierarchicalTreeBuilder<NetworkModbusDevice>((n, f) =>
                    new NetworkModbusDeviceTreeNode(
                        ConfiguratorGraphFactory.GetNode<NetworkModbusDevice, NetworkModbusDeviceConfigurator>(n, m => new NetworkModbusDeviceConfigurator(n)), f)));

            ConfiguratorTreeFactory.RegisterHierarchicalBuilder<SerialModbusDevice>(ConfigurationView.Hardware,
                new ConfiguratorHierarchicalTreeBuilder<SerialModbusDevice>((n, f) =>
                    new SerialModbusDeviceTreeNode(
                        ConfiguratorGraphFactory.GetNode<SerialModbusDevice, SerialModbusDeviceConfigurator>(n, m => new SerialModbusDeviceConfigurator(n)), f)));
        }
    }
}
