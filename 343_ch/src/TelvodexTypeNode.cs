/*
 * Defines the grouping node that card device nodes sit under in the tree. It supplies that node's
 * display text, icon and node type.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Properties;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;

internal class TelvodexTypeNode : VmTypeNode<TelvodexDeviceNode>
{
	/// <summary>
	/// Created once and shared by every instance, so Type always returns the same object.
	/// </summary>
	private static readonly SystemManagerNodeType _nodeType = new SystemManagerNodeType(EncodedStrings.Get(7049));

	public override string Text => Resources.TelvoDexCardType;

	public override Image Icon => Resources.TelvoDexCardsIcon;

	public override SystemManagerNodeType Type => _nodeType;

	internal TelvodexTypeNode()
		: base(null)
	{
	}
}
