/*
 * Configures an Xmsi module from the tree. Execute casts the node to DmsXmsiModuleTreeNode, takes
 * its graph node's configuration object, and runs a ConfigureXmsiModuleTreeNodeActionBase for it
 * with the owner window. Helper.Execute wraps this work and also receives this class's logger.
 */
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes;

internal class ConfigureXmsiModuleTreeNodeAction : ConfigureModuleTreeNodeAction
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("Ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes.ConfigureIXDmesModuleTreeNodeAction");

    public ConfigureXmsiModuleTreeNodeAction()
        : base("ActionConfigure")
    {
    }

    public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
    {
        Helper.Execute(owner, delegate
        {
            // The cast throws InvalidCastException if the node is of another type.
            ConfigureXmsiModuleTreeNodeActionBase configureXmsiModuleTreeNodeActionBase = new ConfigureXmsiModuleTreeNodeActionBase(((DmsXmsiModuleTreeNode)node).GraphNode.ConfigurationObject);
            configureXmsiModuleTreeNodeActionBase.Execute(owner);
        }, _logger);
    }
}
