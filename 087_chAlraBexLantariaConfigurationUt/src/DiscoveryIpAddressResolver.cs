/*
 * Resolves the IP addresses of a network node whenever its input value changes, and publishes them
 * through IpAddressUpdated. Each NotifySerialNumberChanged call cancels the previous resolution
 * and starts a new background task. That task first publishes an empty list, then maps the input
 * to a node identifier, fetches the node service and publishes the distinct addresses of its
 * resolved endpoints. Failures are logged and also end with an empty list, so subscribers see no
 * addresses from an earlier input while a new one resolves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Configuration.Utils
{
	public class DiscoveryIpAddressResolver<T, TNetworkNodeService> : IDiscoveryIpAddressResolver<T>, IDisposable
		where TNetworkNodeService : INetworkNodeService
	{
		/// <summary>
		/// Returns false when no service of the requested type could be obtained for the node
		/// within the given timeout.
		/// </summary>
		public delegate bool ServiceGetter(INetworkNodeIdentifier nodeServiceIdentifier, NetworkNodeServiceType nodeServiceType, TimeSpan cardResolvingTimeout, out TNetworkNodeService service);

		private static readonly Logger _logger = LoggerProvider.GetLogger("Configuration.Utils.DiscoveryAgentServiceProvider<T, TDiscoveryService>");

		private static readonly TimeSpan _resolvingTime = TimeSpan.FromSeconds(5.0);

		/// <summary>
		/// Guards the swap of the token source, so each notification cancels exactly the task
		/// started before it.
		/// </summary>
		private readonly object _ipResolutionCancellationTokenSourceLock = new object();

		private readonly ServiceGetter _serviceGetter;

		private readonly Func<T, INetworkNodeIdentifier> _serviceCreator;

		private readonly NetworkNodeServiceType _serviceType;

		private CancellationTokenSource _ipResolutionCancellationTokenSource;

		public event EventHandler<EventArgs<IEnumerable<string>>> IpAddressUpdated;

		public DiscoveryIpAddressResolver(ServiceGetter serviceGetter, Func<T, INetworkNodeIdentifier> serviceCreator, NetworkNodeServiceType serviceType)
		{
			_serviceGetter = serviceGetter ?? throw new ArgumentNullException("serviceGetter");
			_serviceCreator = serviceCreator ?? throw new ArgumentNullException("serviceCreator");
			_serviceType = serviceType;
		}

		public void NotifySerialNumberChanged(T args)
		{
			lock (_ipResolutionCancellationTokenSourceLock)
			{
				// Cancelling first means the earlier task, if it has not yet passed its
				// cancellation check, stops without publishing addresses for an outdated input.
				_ipResolutionCancellationTokenSource?.Cancel();
				_ipResolutionCancellationTokenSource = new CancellationTokenSource();
				CancellationToken token = _ipResolutionCancellationTokenSource.Token;
				MonitoredTask.ExecuteTask(delegate
				{
					UpdateIpAddress(args, token);
				}, token, "Resolving node IP addresses.");
			}
		}

		public void Dispose()
		{
			_ipResolutionCancellationTokenSource?.Cancel();
		}

		private void UpdateIpAddress(T args, CancellationToken cancellationToken)
		{
			try
			{
				NotifyIpAddress(Enumerable.Empty<string>());
				// An empty string input means there is no node, so subscribers keep the empty list
				// just published.
				if (args is string && string.IsNullOrEmpty((string)(object)args))
				{
					return;
				}
				INetworkNodeIdentifier networkNodeIdentifier = _serviceCreator(args);
				TNetworkNodeService service;
				IEnumerable<System.Net.IPEndPoint> endpoints;
				// Order matters here. The cancellation check sits between the service lookup and
				// endpoint resolution, so a superseded request skips resolving.
				if (_serviceGetter(networkNodeIdentifier, _serviceType, _resolvingTime, out service) && !cancellationToken.IsCancellationRequested && service.TryResolveEndPoints(cancellationToken, out endpoints))
				{
					// Endpoints sharing an address collapse to one entry. For example, ports 80
					// and 443 on one IP publish that IP once.
					NotifyIpAddress((from ipEndPoint in endpoints
					select ipEndPoint.Address.ToString()).Distinct().ToArray());
				}
			}
			catch (Exception exception)
			{
				NotifyIpAddress(Enumerable.Empty<string>());
				_logger.Error(exception, "An exception has been thrown while trying to resolve the IP address of a node.");
			}
		}

		private void NotifyIpAddress(IEnumerable<string> ipAddresses)
		{
			this.IpAddressUpdated?.Invoke(this, new EventArgs<IEnumerable<string>>(ipAddresses));
		}
	}
}
