using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes
{
	public abstract class VmTypeNode<TDeviceNode> : SystemManagerBaseNode where TDeviceNode : class, ISystemManagerNode
	{
		private readonly object m_lock = new object();

		private readonly List<TDeviceNode> m_deviceNodes = new List<TDeviceNode>();

		public IEnumerable<TDeviceNode> DeviceNodes
		{
			get
			{
				lock (m_lock)
				{
					return m_deviceNodes.ToList();
				}
			}
		}

		public bool HasDeviceNodes
		{
			get
			{
				lock (m_lock)
				{
					return m_deviceNodes.Count > 0;
				}
			}
		}

		protected VmTypeNode(ISystemManagerNode parent)
			: base(parent)
		{
		}

		protected override ISystemManagerNode[] GetChildren()
		{
			lock (m_lock)
			{
				return m_deviceNodes.Cast<ISystemManagerNode>().ToArray();
			}
		}

		public void AddDeviceNode(TDeviceNode deviceNode)
		{
			lock (m_lock)
			{
				m_deviceNodes.Add(deviceNode);
			}
			NotifyChildAdded(deviceNode);
		}

		public void RemoveDeviceNode(TDeviceNode deviceNode)
		{
			lock (m_lock)
			{
				if (!m_deviceNodes.Remove(deviceNode))
				{
					return;
				}
			}
			NotifyChildRemoved(deviceNode);
		}
	}
}
