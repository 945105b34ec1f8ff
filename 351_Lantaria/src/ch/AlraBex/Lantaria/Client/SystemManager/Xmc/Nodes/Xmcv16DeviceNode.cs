using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes
{
	public class Xmcv16DeviceNode : Xmc16DeviceNode
	{
		public Xmcv16DeviceNode(XmvDeviceNetworkNode networkNode)
			: base(networkNode)
		{
		}
	}
}
