using ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Providers
{
	internal class Xmcvs16Provider : Xmc16Provider<XmvsDeviceNetworkNodeProvider>
	{
		public Xmcvs16Provider()
			: base(Properties.Resources.Xmvs16Card, (networkNode, parent) => new Xmcvs16DeviceNode((XmvsDeviceNetworkNode)networkNode, parent))
		{
		}
	}
}
