/*
 * Connects card discovery to the tree. The base gets the type node and a factory that wraps each
 * discovered network node in a Telvodex2DeviceNode under that type node. Initialize creates and
 * registers the discovery provider only on its first call; later calls do nothing.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Providers;
using ch.AlraBex.Lantaria.Discovery.Belrevia;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Providers
{
public class Telvodex2Provider : VmProvider<Telvodex2DeviceNode, Telvodex2CardNetworkNode>
{
	private Telvodex2CardNetworkNodeProvider m_networkNodeProvider;

	public Telvodex2Provider()  : base(new Telvodex2TypeNode(), (Telvodex2CardNetworkNode s, VmTypeNode<Telvodex2DeviceNode> p) => new Telvodex2DeviceNode(s, p))
	{
	}

	public override void Initialize()
	{
		if (m_networkNodeProvider == null)
		{
			m_networkNodeProvider = new Telvodex2CardNetworkNodeProvider();
			InitializeNetworkNodeProvider(m_networkNodeProvider);
		}
	}

	public override void Dispose()
	{
		// The base is released first, then the discovery provider. If Initialize never ran, the
		// provider is null and only the base is disposed.
		base.Dispose();
		if (m_networkNodeProvider != null)
		{
			m_networkNodeProvider.Dispose();
		}
	}
}
}
