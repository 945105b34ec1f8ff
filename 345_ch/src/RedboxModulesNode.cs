/*
 * Grouping node for Redbox module nodes. Its caption and icon come from resources, one node type
 * object is shared by all instances, and it passes null to its base constructor.
 */
using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Properties;

internal class RedboxModulesNode : VmTypeNode<RedboxModuleNode>
{
    private static readonly SystemManagerNodeType m_nodeType = new SystemManagerNodeType(StringTable.Get(27581));

    public override string Text => Resources.RedboxModulesText;

    public override Image Icon => Resources.RedboxModulesIcon;

    public override SystemManagerNodeType Type => m_nodeType;

    internal RedboxModulesNode()
        : base(null)
    { }
}
