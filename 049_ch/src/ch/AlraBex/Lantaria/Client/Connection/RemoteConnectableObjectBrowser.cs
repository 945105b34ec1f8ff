using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Connection {
    /// <summary>
    /// Monitors the availability of remote objects within the local network.
    /// </summary>
    /// <typeparam name="TInstance">The remote connectable object type.</typeparam>
    /// <typeparam name="TIdentifier">The identifier type used to uniquely identify the TInstance.</typeparam>
    /// <typeparam name="TNetworkNode">The type of network node</typeparam>
    public abstract class RemoteConnectableObjectBrowser<TInstance, TIdentifier, TNetworkNode> : IEnumerable<TInstance>, IDisposable
          where TInstance : IConnectableObject<TInstance>
          where TNetworkNode : INetworkNode {

        /// <summary>
        /// Guards both dictionaries together, so an instance and its node-identifier mapping are
        /// always added and removed as one step.
        /// </summary>
        private readonly object _instancesLock;
        private readonly INetworkNodeProvider<TNetworkNode> _provider;
        private readonly Dictionary<TIdentifier, TInstance> _instances;
        /// <summary>
        /// Lost events carry only the network node identifier, so this map is the only way to find
        /// which TIdentifier entry to remove.
        /// </summary>
        private readonly Dictionary<INetworkNodeIdentifier, TIdentifier> _instanceIdentifierByServiceIdentifier;
        private readonly Logger _logger;
        protected abstract TIdentifier BuildIdentifier(TNetworkNode service);

        protected abstract TInstance BuildInstance(TIdentifier identifier, TNetworkNode service);

        protected abstract void OnServiceAdded(TIdentifier identifier);

        protected abstract void OnServiceRemoved(TIdentifier identifier);

        /// <summary>
        /// Gets the dictionary of item specified by their identifier, as in the control system.
        /// </summary>
        protected Dictionary<TIdentifier, TInstance> InternalCollection {
            get { lock (_instancesLock) { return _instances; } }
        }

        /// <summary>
        /// Gets the number of items.
        /// </summary>
        public Int32 Count {
            get { lock (_instancesLock) { return _instances.Count; } }
        }

        /// <summary>
        /// Returns the instance corresponding to the specified identifier.
        /// </summary>
        /// <param name="identifier">The connectable object identifier.</param>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">
        /// The specified identifier does not exist as key in collection.
        /// </exception>
        public TInstance this[TIdentifier identifier] {
            get {
                lock (_instancesLock) {
                    return _instances[identifier];
                }
            }
        }


        /// <summary>
        /// Constructs an empty browser.
        /// </summary>
        /// <param name="provider">The network node provider</param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="provider"/> is null.
        /// </exception>
        protected RemoteConnectableObjectBrowser(INetworkNodeProvider<TNetworkNode> provider) {
            
            _logger = LoggerProvider.GetLogger(nameof(RemoteConnectableObjectBrowser<TInstance, TIdentifier,TNetworkNode>));

            _provider = provider ?? throw new ArgumentNullException(nameof(provider));
            _provider.NetworkNodeFound += OnNetworkNodeFound;
            _provider.NetworkNodeLost += OnNetworkNodeLost;

            _instances = new Dictionary<TIdentifier, TInstance>();
            _instanceIdentifierByServiceIdentifier = new Dictionary<INetworkNodeIdentifier, TIdentifier>();

            _instancesLock = new object();
        }


        /// <summary>
        /// Starts the monitoring of all connectable object.
        /// </summary>
        public void StartBrowsing() {
            _provider.StartDiscovery();
        }


        /// <summary>
        /// Stops the monitoring of all connectable object.
        /// </summary>
        public void StopBrowsing() {
            _provider.StopDiscovery();
        }


        /// <summary>
        /// Determines if an <see cref="TInstance" /> that corresponds to identifier is 
        /// present in the collection.
        /// </summary>
        /// <param name="identifier">The object to locate in the collection.</param>
        /// <returns>
        /// true if item is found in the collection; otherwise, false.
        /// </returns>
        public Boolean Contains(TIdentifier identifier) {
            lock (_instancesLock) {
                return _instances.ContainsKey(identifier);
            }
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>An enumerator of TInstances.</returns>
        IEnumerator<TInstance> IEnumerable<TInstance>.GetEnumerator() {
            lock (_instancesLock) {
                return _instances.Values.ToList().GetEnumerator();
            }
        }

        /// <summary>
        /// Returns an <see cref="IEnumerator"/> that iterates through a collection.
        /// </summary>
        /// <returns>An enumerator that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator() {
            lock (_instancesLock) {
                return _instances.Values.ToList().GetEnumerator();
            }
        }

        /// <summary>
        /// Unsubscribes before stopping discovery, so no found or lost handler is queued while the
        /// provider shuts down. The browser owns the provider and disposes it here.
        /// </summary>
        public void Dispose() {
            _provider.NetworkNodeFound -= OnNetworkNodeFound;
            _provider.NetworkNodeLost -= OnNetworkNodeLost;
            if (_provider.Started) {
                _provider.StopDiscovery();
            }

            _provider.Dispose();
        }


        private void OnNetworkNodeFound(Object o, EventArgs<INetworkNode> networkNodeEventArgs) {
            // Logs every endpoint of every service on the node, joined with commas, before any
            // identifier is built.
            var extractEndpoints = networkNodeEventArgs.Data.NetworkNodeServices.SelectMany(n => n.EndPoints).Select(e => e.ToString());
            _logger.Information("Network node dectected: " + String.Join(",", extractEndpoints));

            // Processing runs on a monitored task, so the provider's event thread is not held by
            // BuildIdentifier, BuildInstance or the subclass callback.
            MonitoredTask.ExecuteTask(
               () => {
                   try {
                       // Built outside the lock, so a slow identifier derivation does not block
                       // readers of the collection.
                       TIdentifier identifier = this.BuildIdentifier((TNetworkNode)networkNodeEventArgs.Data);

                       Boolean addRequest = false;
                       lock (this._instancesLock) {
                           // A duplicate identifier is ignored: the first node to produce it keeps
                           // its instance, and OnServiceAdded is not raised again.
                           if (!this._instances.ContainsKey(identifier)) {
                               TInstance instance = this.BuildInstance(identifier, (TNetworkNode)networkNodeEventArgs.Data);
                               this._instances.Add(identifier, instance);
                               // Throws if this node identifier is already mapped. The exception
                               // is caught below and only logged.
                               this._instanceIdentifierByServiceIdentifier.Add(networkNodeEventArgs.Data.Identifier, identifier);
                               addRequest = true;
                           }
                       }

                       // Raised outside the lock, so subclass handlers can call Count, Contains or
                       // the indexer without deadlocking.
                       if (addRequest) {
                           this.OnServiceAdded(identifier);
                       }
                   }
                   catch (Exception e) {
                       // Any failure in identifier or instance construction is logged and the node
                       // is skipped. The event is not retried.
                       _logger.Error(e, "Failed to process discovered network node.");
                   }

               },
               "Client.ConnectableObjectBrowser.Add");
        }


        private void OnNetworkNodeLost(Object o, EventArgs<INetworkNode> networkNodeEventArgs) {
            MonitoredTask.ExecuteTask(
                () => {
                    TIdentifier identifier;
                    lock (this._instancesLock) {
                        // A node that was never added, or whose add failed or was ignored as a
                        // duplicate, is silently ignored on loss.
                        if (!this._instanceIdentifierByServiceIdentifier.TryGetValue(networkNodeEventArgs.Data.Identifier, out TIdentifier value)) {
                            return;
                        }
                        identifier = value;

                        this._instances.Remove(identifier);
                        this._instanceIdentifierByServiceIdentifier.Remove(networkNodeEventArgs.Data.Identifier);
                    }

                    // Raised outside the lock, after both maps no longer hold the entry, so the
                    // handler sees the instance as already gone.
                    this.OnServiceRemoved(identifier);
                },
                "Client.ConnectableObjectBrowser.Remove");
        }
    }
}
