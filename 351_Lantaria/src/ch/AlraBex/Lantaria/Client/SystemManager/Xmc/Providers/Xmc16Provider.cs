using System;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Providers;
using ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Nodes;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Providers
{
	public abstract class Xmc16Provider<TNetworkNodeProvider> : VmProvider<Xmc16DeviceNode, XmxDeviceNetworkNode> where TNetworkNodeProvider : XmxDeviceNetworkNodeProvider, new()
	{
		private TNetworkNodeProvider _networkNodeProvider;

		protected Xmc16Provider(string typeText, Func<XmxDeviceNetworkNode, VmTypeNode<Xmc16DeviceNode>, Xmc16DeviceNode> createDeviceNode)
			: base(new Xmc16TypeNode(typeText), createDeviceNode)
		{
		}

		public override void Initialize()
		{
			if (_networkNodeProvider == null)
			{
				_networkNodeProvider = new TNetworkNodeProvider();
				InitializeNetworkNodeProvider(_networkNodeProvider);
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			_networkNodeProvider?.Dispose();
		}
	}
}
