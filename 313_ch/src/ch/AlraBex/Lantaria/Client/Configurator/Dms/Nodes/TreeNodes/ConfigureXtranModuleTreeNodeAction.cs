/*
 * Configures an Xtran module from the tree. Execute casts the node to DmsXtranModuleTreeNode,
 * takes its graph node's configuration object, and runs a ConfigureXtranModuleTreeNodeActionBase
 * for it with the owner window. Helper.Execute wraps this work and also receives this class's
 * logger.
 */
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes;

internal class ConfigureXtranModuleTreeNodeAction : ConfigureModuleTreeNodeAction
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("Ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes.ConfigureIXDnmesModuleTreeNodeAction");

    public ConfigureXtranModuleTreeNodeAction()
        : base("ActionConfigure")
    {
    }

    public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
    {
        Helper.Execute(owner, delegate
        {
            // The cast throws InvalidCastException if the node is of another type.
            ConfigureXtranModuleTreeNodeActionBase configureXtranModuleTreeNodeActionBase = new ConfigureXtranModuleTreeNodeActionBase(((DmsXtranModuleTreeNode)node).GraphNode.ConfigurationObject);
            configureXtranModuleTreeNodeActionBase.Execute(owner);
        }, _logger);
    }
}
