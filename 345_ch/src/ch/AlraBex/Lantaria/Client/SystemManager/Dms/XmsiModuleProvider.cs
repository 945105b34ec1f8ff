/*
 * Connects Xmsi module discovery to the view-model tree: Initialize registers one network-node
 * provider with the shared discovery instance, and Dispose unregisters and disposes it.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Providers;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms;

internal class XmsiModuleProvider : VmProvider<XmsiModuleNode, DmsModuleNetworkNode>
{
	private XmsiDmsModuleNetworkNodeProvider m_networkNodeProvider;

	/// <summary>
	/// The base class uses this lambda to wrap each discovered DmsModuleNetworkNode, along with its
	/// parent type node, as an XmsiModuleNode.
	/// </summary>
	public XmsiModuleProvider()
		: base(new XmsiModulesNode(), (DmsModuleNetworkNode s, VmTypeNode<XmsiModuleNode> p) => new XmsiModuleNode(s, p))
	{
	}

	public override void Initialize()
	{
		// The null check makes repeated calls do nothing, so only one provider is ever created and
		// registered.
		if (m_networkNodeProvider == null)
		{
			m_networkNodeProvider = new XmsiDmsModuleNetworkNodeProvider();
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
