using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes
{
	public class Xmcv16DeviceNode : Xmc16DeviceNode
	{
		public Xmcv16DeviceNode(XmvDeviceNetworkNode networkNode, ISystemManagerNode parent)
			: base(networkNode, parent)
		{
		}
	}
}
