using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes
{
	public class Xmcvs16DeviceNode : Xmc16DeviceNode
	{
		public Xmcvs16DeviceNode(XmvsDeviceNetworkNode networkNode, ISystemManagerNode parent)
			: base(networkNode, parent)
		{
		}
	}
}
