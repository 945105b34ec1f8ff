using ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Providers
{
	internal class Xmcv16Provider : Xmc16Provider<XmvDeviceNetworkNodeProvider>
	{
		public Xmcv16Provider()
			: base(Properties.Resources.Xmv16Card, (networkNode, parent) => new Xmcv16DeviceNode((XmvDeviceNetworkNode)networkNode, parent))
		{
		}
	}
}
