/*
 * Supplies card device nodes to the system manager. It wires a card network node provider into the
 * VM provider base, which builds one device node per network node.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Providers;
using ch.AlraBex.Lantaria.Telvodex.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Providers;

public class TelvodexProvider : VmProvider<TelvodexDeviceNode, TelvodexCardNetworkNode>
{
	private TelvodexCardNetworkNodeProvider _networkNodeProvider;

	/// <summary>
	/// Every discovered card network node becomes a TelvodexDeviceNode under one shared TelvodexTypeNode.
	/// </summary>
	public TelvodexProvider()
		: base(new TelvodexTypeNode(), (TelvodexCardNetworkNode s, VmTypeNode<TelvodexDeviceNode> p) => new TelvodexDeviceNode(s, p))
	{
	}

	public override void Initialize()
	{
		// A second call does nothing because the provider already exists. The field is not cleared
		// on Dispose, so calling Initialize after Dispose creates no new provider.
		if (_networkNodeProvider == null)
		{
			_networkNodeProvider = new TelvodexCardNetworkNodeProvider();
			InitializeNetworkNodeProvider(_networkNodeProvider);
		}
	}

	public override void Dispose()
	{
		// The base is disposed first, then the network node provider, and only if Initialize
		// created one.
		base.Dispose();
		if (_networkNodeProvider != null)
		{
			_networkNodeProvider.Dispose();
		}
	}
}
