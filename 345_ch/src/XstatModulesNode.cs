using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Properties;

/// <summary>
/// Grouping node under which Xstat module nodes are listed; it has no parent because it is passed
/// null.
/// </summary>
internal class XstatModulesNode : VmTypeNode<XstatModuleNode>
{
    private static readonly SystemManagerNodeType m_nodeType = new SystemManagerNodeType(StringTable.Get(27328));

    public override string Text => Resources.XstatModulesText;

    public override Image Icon => Resources.XstatModulesIcon;

    public override SystemManagerNodeType Type => m_nodeType;

    internal XstatModulesNode()
        : base(null)
    { }
}
