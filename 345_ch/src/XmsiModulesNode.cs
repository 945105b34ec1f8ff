/*
 * Grouping node for Xmsi module nodes: its caption and icon come from resources, and its node type
 * is created once and shared by every instance.
 */
using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Properties;

internal class XmsiModulesNode : VmTypeNode<XmsiModuleNode>
{
    private static readonly SystemManagerNodeType m_nodeType = new SystemManagerNodeType(StringTable.Get(27203));

    public override string Text => Resources.XmsiModulesText;

    public override Image Icon => Resources.XmsiModulesIcon;

    public override SystemManagerNodeType Type => m_nodeType;

    internal XmsiModulesNode()
        : base(null)
    { }
}
