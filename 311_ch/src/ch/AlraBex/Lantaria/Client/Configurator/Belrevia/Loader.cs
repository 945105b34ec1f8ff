using System.Xml;
using ch.AlraBex.Lantaria.Belrevia;
using ch.AlraBex.Lantaria.Belrevia.Driver;
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Windows.Service;

namespace ch.AlraBex.Lantaria.Client.Configurator.Belrevia
{
    /// <summary>
    /// Entry point of the Belrevia package. It ties the package id to the hardware-tree builder for
    /// Belrevia cards and to the core and GUI configurator parts.
    /// </summary>
    public class Loader : Configurator.Common.Loading.AbstractLoader
    {
        #region AbstractLoader implementation

        public override PackageIdentifier Package
        {
            get { return Telvodex2GlobalProvider.PackageId; }
        }

        public override XmlDocument GetContentDefinition()
        {
            // This package supplies no content definition and returns null.
            return null;
        }

        public override void RegisterTreeNodeBuilders()
        {
            // In the Hardware view each Telvodex2Card becomes a Telvodex2CardNode. It wraps the graph node
            // that GetNode returns, and GetNode is given a factory that builds a
            // Telvodex2CardGraphNode for that card.
            ConfiguratorTreeFactory.RegisterHierarchicalBuilder<Telvodex2Card>
                (
                ConfigurationView.Hardware,
                new ConfiguratorHierarchicalTreeBuilder<Telvodex2Card>
                (
                    (n, f) => new Nodes.TreeNodes.Telvodex2CardTreeNode(ConfiguratorGraphFactory.GetNode(n, m => new Graphs.Telvodex2CardGraphNode(n)), f)
                )
                );
        }

        public override void Load()
        {
            PrismServiceProvider.Instance.RegisterSingleton<Communicator>();
        }

        public override IPackageConfiguratorCore CreatePackageConfiguratorCore()
        {
            return new Telvodex2PackageConfiguratorCore();
        }

        public override IPackageConfiguratorGui CreatePackageConfiguratorGui()
        {
            return new Telvodex2PackageConfiguratorGui();
        }

        #endregion
    }
}
