namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex;

using SM = ch.AlraBex.Lantaria.Client.SystemManager;
using R = ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Properties.Resources;

/// <summary>
/// Represents a type "card telvoDex" in the configuration tree
/// </summary>
internal class TelvodexCardTypeNode : SM.Vm.Nodes.VmTypeNode<SM.Telvodex.Nodes.TelvodexDeviceNode>
{
    /// <summary>
    /// One node type is shared by every instance, so all telvoDex type nodes compare as the same type.
    /// </summary>
    private static readonly SM.Nodes.SystemManagerNodeType _nodeType = new SM.Nodes.SystemManagerNodeType(EncodedStrings.Get(9179));

    /// <summary>
    /// A type node has no parent node, hence the null.
    /// </summary>
    internal TelvodexCardTypeNode()
        : base(null)
    {
    }

    public override string Text => R.TelvoDexCardType;

    public override System.Drawing.Image Icon => R.TelvoDexCardsIcon;

    public override SM.Nodes.SystemManagerNodeType Type => _nodeType;
}
