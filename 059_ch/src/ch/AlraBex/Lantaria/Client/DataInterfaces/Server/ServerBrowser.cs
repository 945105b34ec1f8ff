/*
 * Browses the network for server nodes through the base browser and a
 * LantariaServerNetworkNodeProvider, turning each node into a DiscoveredServerDataInterface keyed
 * by a DiscoveredServerIdentifier. The overrides build that identifier and instance for each node
 * and turn the base add and remove notifications into ServerAdded and ServerRemoved events. The
 * explicit IServerBrowser members forward to the base browser.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Connection;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Discovery;

#pragma warning disable S4487 // Unread "private" fields should be removed

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server
{
	public class ServerBrowser : RemoteConnectableObjectBrowser<IDataInterface, ServerIdentifier, LantariaServerNetworkNode>, IServerBrowser
	{
		/// <inheritdoc />
		public new IServerDataInterface this [ServerIdentifier identifier] => (IServerDataInterface) base [identifier];

		/// <inheritdoc />
		public event EventHandler<IServerBrowser, EventArgs<ServerIdentifier>> ServerAdded;

		/// <inheritdoc />
		public event EventHandler<IServerBrowser, EventArgs<ServerIdentifier>> ServerRemoved;

		/// <inheritdoc />
		public ServerBrowser ()
			: base(new LantariaServerNetworkNodeProvider())
		{
			
		}

		/// <inheritdoc />
		IEnumerator<IServerDataInterface> IEnumerable<IServerDataInterface>.GetEnumerator () => this.Cast<IServerDataInterface>().GetEnumerator();

		/// <inheritdoc />
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () => ((IEnumerable<IDataInterface>) this).GetEnumerator();

		/// <inheritdoc />
		protected override ServerIdentifier BuildIdentifier (LantariaServerNetworkNode networkNode)
		{
			// The identifier uses the same install number and instance name that
			// DiscoveredServerDataInterface later uses to search for the node again.
			return new DiscoveredServerIdentifier(networkNode.InstallNumber, networkNode.InstanceName);
		}

		/// <inheritdoc />
		protected override IDataInterface BuildInstance (ServerIdentifier identifier, LantariaServerNetworkNode networkNode)
		{
			// A non-discovered identifier becomes null through the cast, and the constructor then
			// throws ArgumentNullException. Passing the node's service makes the new instance
			// resolved from the start.
			return new DiscoveredServerDataInterface(identifier as DiscoveredServerIdentifier, networkNode.Service);
		}

		/// <inheritdoc />
		protected override void OnServiceAdded (ServerIdentifier identifier)
		{
			ServerAdded?.Invoke(this, new EventArgs<ServerIdentifier>(identifier));
		}

		/// <inheritdoc />
		protected override void OnServiceRemoved (ServerIdentifier identifier)
		{
			// Logging happens only when someone is subscribed.
			if(ServerRemoved != null)
			{
				_logger.Trace("Server removed {identifier}", identifier);
				ServerRemoved(this, new EventArgs<ServerIdentifier>(identifier));
			}
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServerBrowser));

		/// <summary>
		/// The explicit implementations expose base members through the interface.
		/// </summary>
		int IServerBrowser.Count => base.Count;

		bool IServerBrowser.Contains(ServerIdentifier identifier)
		{
			return base.Contains(identifier);
		}

		void IServerBrowser.StartBrowsing()
		{
			base.StartBrowsing();
		}

		void IServerBrowser.StopBrowsing()
		{
			base.StopBrowsing();
		}
	}
}
