using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes
{
    internal interface IDmsXmsiModuleTreeNode : IDmsModuleNode
    {
    }
}
