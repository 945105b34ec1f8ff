/*
 * Connects the CSV gateway package to the configurator's loading steps: it reports the package
 * identifier and registers how CSV gateway configuration objects appear in the Hardware tree view.
 * It supplies no XML content definition and does no work in Load, so the tree builder registration
 * is its only step with an effect.
 */
using System.Windows.Forms;
using System.Xml;

using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Security;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Loading;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.CsvGateway.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.CsvGateway;

namespace ch.AlraBex.Lantaria.Client.Configurator.CsvGateway
{
  public class Loader : AbstractLoader
  {
    #region Properties

    /// <summary>
    /// Comes from the package's global provider, so this loader and the rest of the package report
    /// the same identifier.
    /// </summary>
    public override PackageIdentifier Package
    {
      get { return CsvGatewayPackageGlobalProvider.PackageId; }
    }

    #endregion

    #region Public Methods

    public override XmlDocument GetContentDefinition()
    {
      return null;
    }

    public override void Load()
    {
    }

    public override void RegisterTreeNodeBuilders()
    {
      // Each CsvGateway configuration object n in the Hardware view becomes a CsvGatewayNode that
      // gets the tree factory f. Its graph node comes from ConfiguratorGraphFactory.GetNode, whose
      // callback builds a CsvGatewayGraphNode from that same n.
      ConfiguratorTreeFactory.RegisterHierarchicalBuilder<Lantaria.CsvGateway.Configuration.CsvGateway>(
        ConfigurationView.Hardware,
        new ConfiguratorHierarchicalTreeBuilder<Lantaria.CsvGateway.Configuration.CsvGateway>(
          (n, f) => new CsvGatewayNode(ConfiguratorGraphFactory.GetNode<Lantaria.CsvGateway.Configuration.CsvGateway, CsvGatewayGraphNode>(n, m => new CsvGatewayGraphNode(n)), f)));
    }

    #endregion
  }
}
