using System;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes
{
	public abstract class VmDeviceNode<TNetworkNode> : VmDeviceNode where TNetworkNode : INetworkNode
	{
		private readonly TNetworkNode m_networkNode;

		public TNetworkNode NetworkNode => m_networkNode;

		protected VmDeviceNode(TNetworkNode networkNode, ISystemManagerNode parent)
			: base(parent)
		{
			if (networkNode == null)
			{
				throw new ArgumentNullException("networkNode");
			}
			m_networkNode = networkNode;
			m_networkNode.ServiceAvailabilityChanged += OnServiceAvailabilityChanged;
		}

		private void OnServiceAvailabilityChanged(object sender, EventArgs e)
		{
			NotifyUpdated();
			NotifyAvailableActionsChanged();
			NotifyDisplayablePanesChanged();
		}
	}
}
