using ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Providers
{
	internal class Xmcc16Provider : Xmc16Provider<XmcDeviceNetworkNodeProvider>
	{
		public Xmcc16Provider()
			: base(Properties.Resources.Xmc16Card, (networkNode, parent) => new Xmcc16DeviceNode((XmcDeviceNetworkNode)networkNode, parent))
		{
		}
	}
}
