using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes
{
	internal class Xmc16TypeNode : VmTypeNode<Xmc16DeviceNode>
	{
		private static readonly SystemManagerNodeType _nodeType = new SystemManagerNodeType("XMC16 cards");

		private readonly string _text;

		public override string Text => _text;

		public override SystemManagerNodeType Type => _nodeType;

		internal Xmc16TypeNode(string text)
			: base(null)
		{
			_text = text;
		}
	}
}
