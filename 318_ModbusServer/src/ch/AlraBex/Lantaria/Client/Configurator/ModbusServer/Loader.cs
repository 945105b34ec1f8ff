/*
 * Plugs the Modbus server into the configurator. It registers how server objects become graph
 * nodes and tree nodes, and on Load it adds the server as an alternative configuration type. It
 * supplies no package identity, content definition, core or GUI, so those members return Unknown
 * or null.
 */
using System.Xml;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.ModbusServer;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
    using Nodes = ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
    using Services = ch.AlraBex.Lantaria.Client.Configurator.Common.Services;

    public class Loader : ILoader
    {

        public PackageIdentifier Package
        {
            get { return PackageIdentifier.Unknown; }
        }

        public XmlDocument GetContentDefinition()
        {
            return null;
        }

        public void RegisterGraphNodeBuilders()
        {
            // Each ModbusServer handed to the graph factory is wrapped in a new
            // ModbusServerGraphNode, which carries the server's bindable properties.
            Services.ConfiguratorGraphFactory.RegisterBuilder<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer>(
                m => new ModbusServerGraphNode(m)
            );
        }

        public void RegisterTreeNodeBuilders()
        {

            // The same builder is registered once for each of the Hardware, Machinery and
            // DataStorage views, so the server appears in all three; only the view argument
            // differs between the registrations. The tree node gets its graph node from GetNode,
            // with a fallback lambda that wraps the server n itself rather than its own parameter.
            Services.ConfiguratorTreeFactory.RegisterHierarchicalBuilder<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer>(
                ConfigurationView.Hardware,
                (n, f) => new ModbusServerTreeNode(Services.ConfiguratorGraphFactory.GetNode<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer, ModbusServerGraphNode>(n, m => new ModbusServerGraphNode(n)),
                ConfigurationView.Hardware,
                f)
            );

            Services.ConfiguratorTreeFactory.RegisterHierarchicalBuilder<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer>(
                ConfigurationView.Machinery,
                (n, f) => new ModbusServerTreeNode(Services.ConfiguratorGraphFactory.GetNode<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer, ModbusServerGraphNode>(n, m => new ModbusServerGraphNode(n)),
                ConfigurationView.Machinery,
                f)
            );

            Services.ConfiguratorTreeFactory.RegisterHierarchicalBuilder<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer>(
                ConfigurationView.DataStorage,
                (n, f) => new ModbusServerTreeNode(Services.ConfiguratorGraphFactory.GetNode<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer, ModbusServerGraphNode>(n, m => new ModbusServerGraphNode(n)),
                ConfigurationView.DataStorage,
                f)
            );
        }

        public void Load()
        {
            // Registers the .mscfg configuration kind with AlternativeConfigurationTypeProvider by
            // adding a new instance of its type.
            AlternativeConfigurationTypeProvider.AddType(new ModbusServerAlternativeConfigurationType());
        }
        
        public IPackageConfiguratorCore CreatePackageConfiguratorCore()
        {
            return null;
        }

        public IPackageConfiguratorGui CreatePackageConfiguratorGui()
        {
            return null;
        }
    }
}
