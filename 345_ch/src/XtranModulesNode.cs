/*
 * Grouping node for Xtran module nodes, with its caption and icon read from resources and a single
 * node type object created once and shared by every instance.
 */
using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Dms.Properties;

internal class XtranModulesNode : VmTypeNode<XtranModuleNode>
{
    private static readonly SystemManagerNodeType m_nodeType = new SystemManagerNodeType(StringTable.Get(27988));

    public override string Text => Resources.XtranModulesText;

    public override Image Icon => Resources.XtranModulesIcon;

    public override SystemManagerNodeType Type => m_nodeType;

    internal XtranModulesNode()
        : base(null)
    { }
}
