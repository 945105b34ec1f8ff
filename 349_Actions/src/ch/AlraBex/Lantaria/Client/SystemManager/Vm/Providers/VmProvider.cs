using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.SystemManager.Providers;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Providers
{
	public abstract class VmProvider<TDeviceNode, TNetworkNode> : ISystemManagerRootNodeProvider, ISystemManagerNodeProvider, IDisposable, IEnumerable<ISystemManagerNode>, IEnumerable where TDeviceNode : class, ISystemManagerNode where TNetworkNode : INetworkNode
	{
		private readonly object m_lock = new object();

		private readonly VmTypeNode<TDeviceNode> m_typeNode;

		private readonly Func<TNetworkNode, VmTypeNode<TDeviceNode>, TDeviceNode> m_createDeviceNode;

		private readonly Dictionary<INetworkNode, TDeviceNode> m_deviceNodes = new Dictionary<INetworkNode, TDeviceNode>();

		private INetworkNodeProvider<TNetworkNode> m_networkNodeProvider;

		public SystemManagerNodeCategory NodesCategory => SystemManagerNodeCategory.Devices;

		protected VmTypeNode<TDeviceNode> TypeNode => m_typeNode;

		public event EventHandler<EventArgs<ISystemManagerNode>> ChildAdded;

		public event EventHandler<EventArgs<ISystemManagerNode>> ChildRemoved;

		protected VmProvider(VmTypeNode<TDeviceNode> typeNode, Func<TNetworkNode, VmTypeNode<TDeviceNode>, TDeviceNode> createDeviceNode)
		{
			if (typeNode == null)
			{
				throw new ArgumentNullException("typeNode");
			}
			if (createDeviceNode == null)
			{
				throw new ArgumentNullException("createDeviceNode");
			}
			m_typeNode = typeNode;
			m_createDeviceNode = createDeviceNode;
		}

		public abstract void Initialize();

		protected void InitializeNetworkNodeProvider(INetworkNodeProvider<TNetworkNode> networkNodeProvider)
		{
			if (networkNodeProvider == null)
			{
				throw new ArgumentNullException("networkNodeProvider");
			}
			m_networkNodeProvider = networkNodeProvider;
			m_networkNodeProvider.NetworkNodeFound += OnNetworkNodeFound;
			m_networkNodeProvider.NetworkNodeLost += OnNetworkNodeLost;
			foreach (TNetworkNode availableNetworkNode in m_networkNodeProvider.AvailableNetworkNodes)
			{
				AddNetworkNode(availableNetworkNode);
			}
			m_networkNodeProvider.StartDiscovery();
		}

		public void ForceFullRefresh()
		{
			m_networkNodeProvider?.ForceFullRefresh();
		}

		public virtual void Dispose()
		{
			if (m_networkNodeProvider != null)
			{
				m_networkNodeProvider.NetworkNodeFound -= OnNetworkNodeFound;
				m_networkNodeProvider.NetworkNodeLost -= OnNetworkNodeLost;
				m_networkNodeProvider.StopDiscovery();
			}
		}

		public IEnumerator<ISystemManagerNode> GetEnumerator()
		{
			List<ISystemManagerNode> list = new List<ISystemManagerNode>();
			if (m_typeNode.HasDeviceNodes)
			{
				list.Add(m_typeNode);
			}
			return list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private void OnNetworkNodeFound(INetworkNodeProvider sender, EventArgs<INetworkNode> args)
		{
			if (args.Data is TNetworkNode)
			{
				AddNetworkNode((TNetworkNode)args.Data);
			}
		}

		private void OnNetworkNodeLost(INetworkNodeProvider sender, EventArgs<INetworkNode> args)
		{
			TDeviceNode value;
			bool flag;
			lock (m_lock)
			{
				if (!m_deviceNodes.TryGetValue(args.Data, out value))
				{
					return;
				}
				m_deviceNodes.Remove(args.Data);
				flag = m_deviceNodes.Count == 0;
			}
			m_typeNode.RemoveDeviceNode(value);
			if (flag)
			{
				ChildRemoved?.Invoke(this, new EventArgs<ISystemManagerNode>(m_typeNode));
			}
		}

		private void AddNetworkNode(TNetworkNode networkNode)
		{
			TDeviceNode val;
			bool flag;
			lock (m_lock)
			{
				if (m_deviceNodes.ContainsKey(networkNode))
				{
					return;
				}
				val = m_createDeviceNode(networkNode, m_typeNode);
				flag = m_deviceNodes.Count == 0;
				m_deviceNodes.Add(networkNode, val);
			}
			m_typeNode.AddDeviceNode(val);
			if (flag)
			{
				ChildAdded?.Invoke(this, new EventArgs<ISystemManagerNode>(m_typeNode));
			}
		}
	}
}
