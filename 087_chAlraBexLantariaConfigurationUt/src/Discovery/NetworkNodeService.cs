using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
	public abstract class NetworkNodeService : INetworkNodeService
	{
		private readonly object m_lock = new object();

		private readonly List<INetworkService> m_networkServices = new List<INetworkService>();

		public event EventHandler<INetworkNodeService, EventArgs> EndPointsChanged;

		public IEnumerable<INetworkService> NetworkServices
		{
			get
			{
				lock (m_lock)
				{
					return m_networkServices.ToList();
				}
			}
		}

		public IEnumerable<IPEndPoint> EndPoints
		{
			get
			{
				return NetworkServices.SelectMany((INetworkService service) => service.RemoteEndPoints ?? Enumerable.Empty<IPEndPoint>()).Distinct().ToList();
			}
		}

		public void AddService(INetworkService service)
		{
			if (service == null)
			{
				throw new ArgumentNullException("service");
			}
			lock (m_lock)
			{
				if (m_networkServices.Contains(service))
				{
					return;
				}
				m_networkServices.Add(service);
			}
			service.EndPointsChanged += OnServiceEndPointsChanged;
			OnAddingService(service);
			InvokeEndPointsChanged();
		}

		public void RemoveService(INetworkService service)
		{
			lock (m_lock)
			{
				if (!m_networkServices.Remove(service))
				{
					return;
				}
			}
			service.EndPointsChanged -= OnServiceEndPointsChanged;
			OnRemovingService(service);
			InvokeEndPointsChanged();
		}

		public virtual bool IsReachable()
		{
			return EndPoints.Any();
		}

		public virtual bool TryResolveEndPoints(CancellationToken cancellationToken, out IEnumerable<IPEndPoint> endPoints)
		{
			List<IPEndPoint> list = EndPoints.ToList();
			if (list.Count == 0)
			{
				foreach (INetworkService networkService in NetworkServices)
				{
					if (cancellationToken.IsCancellationRequested)
					{
						break;
					}
					networkService.ResolveAddress();
				}
				list = EndPoints.ToList();
			}
			endPoints = list;
			return list.Count > 0;
		}

		public virtual bool TryResolveEndPoints(string hostNameOrAddress, int portNumber, out IEnumerable<IPEndPoint> endPoints)
		{
			List<IPEndPoint> list = new List<IPEndPoint>();
			if (!string.IsNullOrEmpty(hostNameOrAddress))
			{
				IPAddress address;
				if (IPAddress.TryParse(hostNameOrAddress, out address))
				{
					list.Add(new IPEndPoint(address, portNumber));
				}
				else
				{
					try
					{
						list.AddRange(Dns.GetHostAddresses(hostNameOrAddress).Where((IPAddress a) => a.AddressFamily == AddressFamily.InterNetwork || a.AddressFamily == AddressFamily.InterNetworkV6).Select((IPAddress a) => new IPEndPoint(a, portNumber)));
					}
					catch (SocketException)
					{
					}
				}
			}
			endPoints = list;
			return list.Count > 0;
		}

		protected abstract void OnAddingService(INetworkService service);

		protected abstract void OnRemovingService(INetworkService service);

		protected void InvokeEndPointsChanged()
		{
			EndPointsChanged?.Invoke(this, EventArgs.Empty);
		}

		private void OnServiceEndPointsChanged(INetworkService sender, EventArgs args)
		{
			InvokeEndPointsChanged();
		}
	}
}
