/*
 * Connects Xtran module discovery to the view-model tree: Initialize registers one network-node
 * provider with the shared discovery instance, and Dispose unregisters and disposes it.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Providers;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms;

internal class XtranModuleProvider : VmProvider<XtranModuleNode, DmsModuleNetworkNode>
{
	private XtranDmsModuleNetworkNodeProvider m_networkNodeProvider;

	/// <summary>
	/// The base class uses this lambda to wrap each discovered DmsModuleNetworkNode, along with its
	/// parent type node, as an XtranModuleNode.
	/// </summary>
	public XtranModuleProvider()
		: base(new XtranModulesNode(), (DmsModuleNetworkNode s, VmTypeNode<XtranModuleNode> p) => new XtranModuleNode(s, p))
	{
	}

	public override void Initialize()
	{
		// The null check makes repeated calls do nothing, so only one provider is ever created and
		// registered.
		if (m_networkNodeProvider == null)
		{
			m_networkNodeProvider = new XtranDmsModuleNetworkNodeProvider();
			InitializeNetworkNodeProvider(m_networkNodeProvider);
			SystemManagerDiscovery.Instance.Register(m_networkNodeProvider);
		}
	}

	public override void Dispose()
	{
		base.Dispose();
		if (m_networkNodeProvider != null)
		{
			SystemManagerDiscovery.Instance.Unregister(m_networkNodeProvider);
			m_networkNodeProvider.Dispose();
		}
	}
}
