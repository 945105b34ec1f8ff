using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
	public abstract class NetworkNodeProvider<TNetworkNode> : INetworkNodeProvider<TNetworkNode>, INetworkNodeProvider, IDisposable where TNetworkNode : INetworkNode
	{
		private readonly object m_lock = new object();

		private readonly List<TNetworkNode> m_networkNodes = new List<TNetworkNode>();

		private INetworkServiceBrowser m_subscribedBrowser;

		public event Action<INetworkNodeProvider, EventArgs<INetworkNode>> NetworkNodeFound;

		public event Action<INetworkNodeProvider, EventArgs<INetworkNode>> NetworkNodeLost;

		protected abstract INetworkServiceBrowser ServiceBrowser { get; }

		protected abstract NetworkNodeServiceType MainServiceType { get; }

		public abstract Guid CompatibleNetworkNodeType { get; }

		public abstract Guid NetworkNodeProviderIdentifier { get; }

		public bool Started { get; private set; }

		public IEnumerable<TNetworkNode> AvailableNetworkNodes
		{
			get
			{
				lock (m_lock)
				{
					return m_networkNodes.ToList();
				}
			}
		}

		public abstract bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, TimeSpan cardResolvingTimeout, out TNetworkNodeService service) where TNetworkNodeService : INetworkNodeService;

		public abstract bool TryResolveService<TNetworkNodeService>(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken, out TNetworkNodeService service) where TNetworkNodeService : INetworkNodeService;

		public abstract Dictionary<INetworkNodeIdentifier, TNetworkNodeService> TryResolveServices<TNetworkNodeService>(IEnumerable<INetworkNodeIdentifier> nodeServiceIdentifiers, NetworkNodeServiceType nodeServiceType, CancellationToken cancellationToken) where TNetworkNodeService : INetworkNodeService;

		protected abstract bool TryCreateNode(INetworkService service, out TNetworkNode networkNode);

		protected abstract void OnStartingDiscovery();

		protected abstract void OnStoppingDiscovery();

		public void StartDiscovery()
		{
			lock (m_lock)
			{
				if (Started)
				{
					return;
				}
				m_subscribedBrowser = ServiceBrowser;
				if (m_subscribedBrowser != null)
				{
					m_subscribedBrowser.ServiceFound += OnServiceFound;
					m_subscribedBrowser.ServiceLost += OnServiceLost;
				}
				Started = true;
			}
			OnStartingDiscovery();
			if (m_subscribedBrowser != null)
			{
				foreach (INetworkService availableService in m_subscribedBrowser.AvailableServices)
				{
					AddNetworkService(availableService);
				}
			}
		}

		public void StopDiscovery()
		{
			lock (m_lock)
			{
				if (!Started)
				{
					return;
				}
				if (m_subscribedBrowser != null)
				{
					m_subscribedBrowser.ServiceFound -= OnServiceFound;
					m_subscribedBrowser.ServiceLost -= OnServiceLost;
				}
				m_subscribedBrowser = null;
				Started = false;
			}
			OnStoppingDiscovery();
		}

		public void ForceFullRefresh()
		{
			ServiceBrowser?.ForceFullRefresh();
		}

		public bool TryResolveMainServiceNetworkNode(IConnectableDevice device, TimeSpan timeout, out INetworkNode networkNode)
		{
			using (CancellationTokenSource cancellationTokenSource = new CancellationTokenSource(timeout))
			{
				return TryResolveMainServiceNetworkNode(device, cancellationTokenSource.Token, out networkNode);
			}
		}

		public bool TryResolveMainServiceNetworkNode(IConnectableDevice device, CancellationToken cancellationToken, out INetworkNode networkNode)
		{
			networkNode = null;
			INetworkNodeIdentifier networkNodeIdentifier;
			if (device == null || !NetworkNodeIdentifiersProvider.TryGetNetworkNodeIdentifier(device, device.SerialNumber, out networkNodeIdentifier))
			{
				return false;
			}
			TNetworkNode node;
			if (TryFindNode(networkNodeIdentifier, out node))
			{
				networkNode = node;
				return true;
			}
			INetworkNodeService service;
			if (!TryResolveService(networkNodeIdentifier, MainServiceType, cancellationToken, out service) || service == null)
			{
				return false;
			}
			foreach (INetworkService networkService in service.NetworkServices)
			{
				AddNetworkService(networkService);
			}
			if (TryFindNode(networkNodeIdentifier, out node))
			{
				networkNode = node;
				return true;
			}
			return false;
		}

		public bool TryResolveMainServiceNetworkNodes(IEnumerable<IConnectableDevice> devices, CancellationToken cancellationToken, out List<INetworkNode> networkNodes)
		{
			networkNodes = new List<INetworkNode>();
			bool result = true;
			foreach (IConnectableDevice device in devices)
			{
				INetworkNode networkNode;
				if (TryResolveMainServiceNetworkNode(device, cancellationToken, out networkNode))
				{
					networkNodes.Add(networkNode);
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

		public virtual void Dispose()
		{
			StopDiscovery();
		}

		private bool TryFindNode(INetworkNodeIdentifier networkNodeIdentifier, out TNetworkNode networkNode)
		{
			lock (m_lock)
			{
				foreach (TNetworkNode node in m_networkNodes)
				{
					if (Equals(node.Identifier, networkNodeIdentifier))
					{
						networkNode = node;
						return true;
					}
				}
			}
			networkNode = default(TNetworkNode);
			return false;
		}

		private void AddNetworkService(INetworkService service)
		{
			TNetworkNode networkNode;
			bool created = false;
			lock (m_lock)
			{
				if (!TryFindNode(service.NodeIdentifier, out networkNode))
				{
					if (!TryCreateNode(service, out networkNode) || networkNode == null)
					{
						return;
					}
					m_networkNodes.Add(networkNode);
					created = true;
				}
			}
			if (created)
			{
				NetworkNodeFound?.Invoke(this, new EventArgs<INetworkNode>(networkNode));
			}
			else
			{
				networkNode.AddService(service);
			}
		}

		private void OnServiceFound(INetworkServiceBrowser sender, EventArgs<INetworkService> args)
		{
			AddNetworkService(args.Data);
		}

		private void OnServiceLost(INetworkServiceBrowser sender, EventArgs<INetworkService> args)
		{
			INetworkService service = args.Data;
			TNetworkNode networkNode;
			bool lost = false;
			lock (m_lock)
			{
				if (!TryFindNode(service.NodeIdentifier, out networkNode))
				{
					return;
				}
				networkNode.RemoveService(service);
				if (!networkNode.NetworkNodeServices.Any((INetworkNodeService s) => s.NetworkServices.Any()))
				{
					m_networkNodes.Remove(networkNode);
					lost = true;
				}
			}
			if (lost)
			{
				NetworkNodeLost?.Invoke(this, new EventArgs<INetworkNode>(networkNode));
			}
		}
	}
}
