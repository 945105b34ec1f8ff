using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes
{
	public class Xmcc16DeviceNode : Xmc16DeviceNode
	{
		public Xmcc16DeviceNode(XmcDeviceNetworkNode networkNode, ISystemManagerNode parent)
			: base(networkNode, parent)
		{
		}
	}
}
