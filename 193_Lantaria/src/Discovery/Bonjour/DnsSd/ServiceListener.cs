/*
 * Discovers services of one type over mDNS, with one listener per ServiceType for the whole
 * process, fed by the shared Cache. The listener filters Cache events by type, keeps a list of
 * instances whose additional data has loaded, and re-raises them as ServiceAdded and
 * ServiceRemoved. Start and Stop are counted with GUID tokens: the first Start starts
 * NodeDiscovery and the Cache, every Start sends a PTR query, and the last Stop shuts both down.
 * To resolve an instance, the listener first checks the Cache. Otherwise it subscribes a handler
 * to Cache.ServiceAdded, starts, repeats the query and waits on a ManualResetEvent until the
 * handler sets it, then stops. DoFullRefresh empties every listener's list and the Cache, then
 * queries again.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lantaria.Discovery.Bonjour.DataModel.Names;
using Lantaria.Discovery.Bonjour.DnsSd.Data;
using Lantaria.Discovery.Bonjour.MDns;
using Lantaria.Discovery.Bonjour.MDns.Data;
using NetMulticastDNS.Messages;

namespace Lantaria.Discovery.Bonjour.DnsSd
{
    /// <summary>
    /// Provide methods for listen mDNS and discover services
    /// </summary>
    public class ServiceListener : IDisposable
    {
        /// <summary>
        /// One listener per service type for the whole process; GetInstance creates it on first use
        /// and keeps it until it is disposed.
        /// </summary>
        private static readonly Dictionary<ServiceType, ServiceListener> _listeners = new Dictionary<ServiceType, ServiceListener>();
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ServiceListener));

        /// <summary>
        /// TryToResolve or TryToResolveMultiple sets this when a search is satisfied. The resolve
        /// methods reset it before each search, and SendRequest waits on it.
        /// </summary>
        private readonly ManualResetEvent _resolvingResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// True while this listener holds started NodeDiscovery and Cache tokens, so a second Start
        /// does not start them again.
        /// </summary>
        private bool _isStarted;
        private string _searchedInstance;
        private ServiceInstance _resolvedServiceInstance;
        /// <summary>
        /// Tokens returned by NodeDiscovery and Cache Start; they must be handed back to the
        /// matching Stop calls.
        /// </summary>
        private Guid _nodeDiscoveryGuid;
        private Guid _cacheStartInstanceGuid;
        /// <summary>
        /// Tokens handed out by Start and not yet stopped. Discovery shuts down only when this list
        /// becomes empty.
        /// </summary>
        private readonly List<Guid> _guids = new List<Guid>();
        /// <summary>
        /// Instances of this type that the Cache reported with additional data loaded, kept current
        /// by the cache event handlers.
        /// </summary>
        private readonly List<ServiceInstance> _previouslyAddedInstances = new List<ServiceInstance>();

        //For multiple instances resolving
        private IEnumerable<string> _searchedInstances;
        /// <summary>
        /// Keyed by the name as the caller spelled it, not by the Cache's spelling. Callbacks write
        /// to it under _foundInstancesLock.
        /// </summary>
        private Dictionary<string, ServiceInstance> _foundInstances;
        private readonly object _foundInstancesLock = new object();
        /// <summary>
        /// Used only to correlate trace log lines belonging to one search.
        /// </summary>
        private Guid _searchId;

        /// <summary>
        /// Raised when a service is added in cache
        /// </summary>
        public event Action<ServiceListener, ServiceInstance> ServiceAdded;
        /// <summary>
        /// Raised when a service is removed from cache
        /// </summary>
        public event Action<ServiceListener, ServiceInstance> ServiceRemoved;

        /// <summary>
        /// Service type listened
        /// </summary>
        public ServiceType ServiceType { get; }

        /// <summary>
        /// Private so that instances are created only through GetInstance. The Cache subscriptions
        /// last until Dispose.
        /// </summary>
        private ServiceListener(ServiceType serviceType)
        {
            ServiceType = serviceType;
            Cache.Instance.ServiceAdded += OnCacheServiceAdded;
            Cache.Instance.ServiceRemoved += OnCacheServiceRemoved;
        }

        /// <summary>
        /// Clear the cache of services for this type of services
        /// </summary>
        /// <param name="fullServiceName">Full name of the service to refresh</param>
        public void ClearCacheEntry(string fullServiceName)
        {
            // Cache.Instance is process-wide, so the cleared entry disappears for every listener.
            Cache.Instance.ClearCacheEntry(fullServiceName);
        }

        /// <summary>
        /// Returns a instance of listener that listen for service with the specified type
        /// </summary>
        /// <param name="serviceType">Type of service to be listened</param>
        /// <returns>The instance of listener corresponding to the type of service</returns>
        public static ServiceListener GetInstance(ServiceType serviceType)
        {
            // Check and create happen under one lock, so concurrent callers for the same type get
            // the same object.
            lock (_listeners)
            {
                if (!_listeners.ContainsKey(serviceType))
                {
                    _listeners[serviceType] = new ServiceListener(serviceType);
                }
                return _listeners[serviceType];
            }
        }

        /// <summary>
        /// Start listening
        /// </summary>
        /// <returns>Returns an identifier corresponding to this start action</returns>
        public Guid Start()
        {
            lock (this)
            {
                if (!_isStarted)
                {
                    _logger.Trace("Starting Service listener");
                    _nodeDiscoveryGuid = MDns.NodeDiscovery.Instance.Start();
                    _cacheStartInstanceGuid = Cache.Instance.Start(CheckIsInterested);
                    _isStarted = true;
                }
                _logger.Trace("Sending Initial Query");
                // The query is sent on every Start, not only the first, so each new caller
                // triggers fresh answers.
                IssueInitialQuery();
                lock (_guids)
                {
                    var guid = Guid.NewGuid();
                    _guids.Add(guid);

                    return guid;
                }
            }
        }

        /// <summary>
        /// Stop listening of mDNS
        /// </summary>
        /// <param name="token">Start indentifier corresponding to a previously started listening</param>
        public void Stop(Guid token)
        {
            lock (this)
            {
                lock (_guids)
                {
                    // An unknown or already-used token is ignored, but the shutdown check below
                    // still runs.
                    if (_guids.Contains(token))
                        _guids.Remove(token);
                }
                if (_isStarted && !_guids.Any())
                {
                    MDns.NodeDiscovery.Instance.Stop(_nodeDiscoveryGuid);
                    Cache.Instance.Stop(_cacheStartInstanceGuid);
                    _isStarted = false;
                }
            }
        }

        /// <summary>
        /// Get the list of service instances that has been declared
        /// </summary>
        /// <returns>The list of service instances</returns>
        public IEnumerable<ServiceInstance> GetPreviouslyDeclaredService()
        {
            lock (_previouslyAddedInstances)
            {
                // A copy is returned so callers can iterate it while cache events change the list.
                return _previouslyAddedInstances.ToList();
            }
        }

        /// <summary>
        /// Dispose the required resources
        /// </summary>
        public void Dispose()
        {
            lock (_listeners)
            {
                // The registry entry is removed only if it points to this object, so an entry
                // holding another listener for the same type is left as is.
                if (_listeners.TryGetValue(ServiceType, out var listener) && ReferenceEquals(listener, this))
                    _listeners.Remove(ServiceType);
            }
            Cache.Instance.ServiceAdded -= OnCacheServiceAdded;
            Cache.Instance.ServiceRemoved -= OnCacheServiceRemoved;
            Cache.Instance.Stop(_cacheStartInstanceGuid);
            _resolvingResetEvent.Dispose();
        }

        /// <summary>
        /// Try to resolve a service instance within a particular time
        /// </summary>
        /// <param name="fullName">Full name of the instance</param>
        /// <param name="timeout">Timeout defining the time allowed to fetch the instance</param>
        /// <param name="serviceInstance">Resolved service instance</param>
        /// <returns>True if service instance has been resolved, false otherwise</returns>
        public bool TryResolveServiceInstance(string fullName, TimeSpan timeout, out ServiceInstance serviceInstance)
        {
            // Resolves on one listener are serialized because they share _searchedInstance and the
            // reset event. The nested locks taken by Start and Stop inside SendRequest succeed
            // because Monitor locks are reentrant.
            lock (this)
            {
                // A cache hit returns at once and sends nothing on the network.
                serviceInstance = Cache.Instance.FindService(fullName);
                if (serviceInstance is not null)
                {
                    return true;
                }
                // Search state is reset before TryToResolve is subscribed, so the handler never
                // compares against an earlier name or merges into an earlier result.
                _searchedInstance = fullName;
                _resolvingResetEvent.Reset();
                _resolvedServiceInstance = null;

                // The handler is subscribed before the query goes out, so an early reply is not
                // missed.
                Cache.Instance.ServiceAdded += TryToResolve;
                try
                {
                    // Any exception reaching here yields false. The finally block still detaches
                    // the handler.
                    if (SendRequest(timeout))
                    {
                        serviceInstance = _resolvedServiceInstance;
                        return true;
                    }
                }
                catch
                {
                    // ignored
                }
                finally
                {
                    Cache.Instance.ServiceAdded -= TryToResolve;
                }
                return false;
            }
        }

        /// <summary>
        /// Try to resolve a service instance within a particular time
        /// </summary>
        /// <param name="fullName">Full name of the instance</param>
        /// <param name="cancellationToken">Token for cancelling the resolving</param>
        /// <param name="serviceInstance">Resolved service instance</param>
        /// <returns>True if service instance has been resolved, false otherwise</returns>
        public bool TryResolveServiceInstance(string fullName, CancellationToken cancellationToken, out ServiceInstance serviceInstance)
        {
            // Same flow as the timeout overload, but the wait ends only when the instance appears
            // or the token is cancelled.
            lock (this)
            {
                serviceInstance = Cache.Instance.FindService(fullName);
                if (serviceInstance is not null)
                {
                    return true;
                }
                _searchedInstance = fullName;
                _resolvingResetEvent.Reset();
                _resolvedServiceInstance = null;

                Cache.Instance.ServiceAdded += TryToResolve;
                try
                {
                    if (SendRequest(cancellationToken))
                    {
                        serviceInstance = _resolvedServiceInstance;
                        return true;
                    }
                }
                catch
                {
                    // ignored
                }
                finally
                {
                    Cache.Instance.ServiceAdded -= TryToResolve;
                }

                return false;
            }
        }

        /// <summary>
        /// Try to resolve a service instances within a particular time
        /// </summary>
        /// <param name="searchedServices">Full instance names of the service to resolve</param>
        /// <param name="cancellationToken">Token for cancelling the resolving</param>
        public Dictionary<string, ServiceInstance> ResolveServicesInstances(IEnumerable<string> searchedServices, CancellationToken cancellationToken)
        {
            lock (this)
            {
                _searchId = Guid.NewGuid();

                _logger.Trace("ResolveServicesIstances search for {0} {1}, token : {2}, sid: {3}",
                    ServiceType.Name, string.Join(", ", searchedServices), cancellationToken, _searchId);
                // Shared search state is replaced for this call, with a fresh dictionary, so
                // results from an earlier search do not count.
                _searchedInstances = searchedServices;
                _resolvingResetEvent.Reset();
                _foundInstances = new Dictionary<string, ServiceInstance>();

                //Try to find in cache
                foreach (var searchedInstance in searchedServices)
                {
                    var fi = Cache.Instance.FindService(searchedInstance);
                    if (fi != null)
                    {
                        _logger.Trace("Service with full name {1} from cache added sid : {0}", _searchId, searchedInstance);
                        // If a name is listed twice and found in the Cache, the second Add throws
                        // ArgumentException.
                        _foundInstances.Add(searchedInstance, fi);
                    }
                }

                // The network is queried only for a partial cache result. For example, with three
                // names and two found in the Cache, 2 < 3, so a query is sent and the event fires
                // when the third arrives.
                if (_foundInstances.Count < _searchedInstances.Count())
                {
                    Cache.Instance.ServiceAdded += TryToResolveMultiple;
                    // The result is ignored: the caller gets whatever was found by the time the
                    // wait ended. SendRequest catches its own exceptions, so the unsubscribe below
                    // still runs.
                    SendRequest(cancellationToken);
                    Cache.Instance.ServiceAdded -= TryToResolveMultiple;
                }
                else
                {
                    _logger.Trace("All services found in cache sid={0}", _searchId);
                }

                _logger.Trace("searchId : {0} ResolveServicesInstances returned {1}", _searchId,
                    string.Join(", ", _foundInstances.Where(i=>i.Value == null).Select(i => i.Key)));

                // Names never found are simply absent from the returned dictionary. The next call
                // assigns a new dictionary, so this one is not changed by later searches.
                return _foundInstances;
            }
        }

        /// <summary>
        /// Perform a full refresh for the mDNS based discovery services.
        /// </summary>
        public static void DoFullRefresh()
        {
            // The order matters. Each listener first raises ServiceRemoved for what it knew, then
            // the shared Cache is emptied, then each type is queried again so that fresh answers
            // repopulate it. _listeners stays locked throughout.
            lock (_listeners)
            {
                foreach (var listener in _listeners)
                {
                    listener.Value.ClearCache();
                }

                Cache.Instance.ClearCache();

                foreach (var listener in _listeners)
                {
                    listener.Value.IssueInitialQuery();
                }
            }
        }

        /// <summary>
        /// Start keeps discovery running for the wait, and Stop in finally gives the token back.
        /// With a 5-second timeout the wait is 5000 ms, and the cancellation of cs ends the
        /// background repeat once the wait is over.
        /// </summary>
        private bool SendRequest(TimeSpan timeout)
        {
            var cs = new CancellationTokenSource();
            var guid = Start();
            _logger.Trace("Sent Resolve Message for Timespan {0}", _searchId);
            try
            {
                // Besides the query sent by Start, two more follow in the background 500 ms apart,
                // at roughly 500 and 1000 ms.
                RepeatInitialQuery(2, 500, cs.Token);
                var resolved = _resolvingResetEvent.WaitOne((int)timeout.TotalMilliseconds);
                // After a match, the method keeps listening for one more second so that later
                // records for the same instance can still arrive and be merged by TryToResolve.
                if (resolved)
                    Task.Delay(1000).Wait();//To fetch DNS-SRV
                _logger.Trace("WaitHandle returned", _searchId);
                cs.Cancel();
                return resolved;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error in resolving message");
                return false;
            }
            finally
            {
                Stop(guid);
            }
        }

        /// <summary>
        /// The repeat task and the wait both use the caller's token, so cancelling it ends the
        /// repetition and makes the wait return false.
        /// </summary>
        private bool SendRequest(CancellationToken cancellationToken)
        {
            var guid = Start();
            _logger.Trace("Sent Resolve Message ({0})", _searchId);
            try
            {
                RepeatInitialQuery(2, 500, cancellationToken);
                var resolved = WaitHandleHelper.WaitOne(_resolvingResetEvent, cancellationToken);
                if (resolved)
                    Task.Delay(1000).Wait();//To fetch DNS-SRV
                _logger.Trace("WaitHandle returned ({0})", _searchId);
                return resolved;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error while sending resolve request");
                return false;
            }
            finally
            {
                Stop(guid);
            }
        }

        private void TryToResolveMultiple(ServiceInstance foundInstance)
        {
            // Names match case-insensitively, but the result is stored under the caller's
            // spelling. For example, a search for "Printer._ipp._tcp.local" matched by
            // "printer._ipp._tcp.local" is stored under "Printer._ipp._tcp.local".
            if (_searchedInstances.Any(si => si.Equals(foundInstance.FullName, StringComparison.InvariantCultureIgnoreCase)))
            {
                var searchedInstance =
                    _searchedInstances.First(si => si.Equals(foundInstance.FullName,
                        StringComparison.InvariantCultureIgnoreCase));
                lock (_foundInstancesLock)
                {
                    // The first instance found for a name wins, and later reports for it are
                    // ignored.
                    if (!_foundInstances.ContainsKey(searchedInstance))
                    {
                        _logger.Trace("TryToResolveMultiple foundInstance added searchId={0} foundInstance={1} addresses={2}",
                            _searchId, foundInstance.FullName, string.Join(",", foundInstance.Addresses));

                        _foundInstances[searchedInstance] = foundInstance;

                        // The event is set only once every searched name has a result, which lets
                        // SendRequest stop waiting.
                        if (_foundInstances.Count == _searchedInstances.Count())
                        {
                            _logger.Trace("All services found sid ={0}", _searchId);
                            _resolvingResetEvent.Set();
                        }
                    }
                }
            }
        }

        private void RepeatInitialQuery(int count, int interval, CancellationToken token)
        {
            // The loop sleeps before each query, so with (2, 500) the queries go out about 500 and
            // 1000 ms after the call.
            MonitoredTask.ExecuteTask(()=>
            {
                for (var i = 0; i < count; i++)
                {
                    _logger.Trace("Issuing initial query (sid = {0})", _searchId);
                    Thread.Sleep(interval);
                    IssueInitialQuery();
                }
            }, token, nameof(RepeatInitialQuery));
        }

        private bool CheckIsInterested(ServiceInstance serviceInstance)
        {
            // Used as the Cache filter given in Start. object.Equals handles a null Type without
            // throwing.
            return object.Equals(serviceInstance.Type, ServiceType);
        }

        private void IssueInitialQuery()
        {
            // PTR question in the Internet class for the service type's string form, sent through
            // the shared NodeDiscovery.
            MDns.NodeDiscovery.Instance.SendQueryMessage(new SearchType
            {
                InternetClassType = InternetClassType.PTR,
                Name = new SimpleName(ServiceType.ToString()),
                QClass = QClass.Internet,
            }, null);
        }

        private void ClearCache()
        {
            List<ServiceInstance> instances;
            lock (this)
            {
                // The list is copied and cleared under the lock, and ServiceRemoved is then raised
                // outside it, for every instance that was known.
                instances = _previouslyAddedInstances.ToList();
                _previouslyAddedInstances.Clear();
            }
            var list = ServiceRemoved;
            if (list is not null)
            {
                foreach (var serviceInstance in instances)
                {
                    list(this, serviceInstance);
                }
            }
        }

        private void TryToResolve(ServiceInstance serviceInstance)
        {
            // Only the name currently being resolved matters, compared case-insensitively.
            if (serviceInstance.FullName.Equals(_searchedInstance, StringComparison.InvariantCultureIgnoreCase))
            {
                lock (_resolvingResetEvent)
                {
                    // A later report for the same instance, for example through another interface,
                    // only adds addresses not already held. The first report supplies the instance
                    // object itself.
                    if (_resolvedServiceInstance is not null)
                    {
                        foreach (var address in serviceInstance.Addresses.Where(a => !_resolvedServiceInstance.Addresses.Contains(a)).ToList())
                        {
                            _resolvedServiceInstance.AddIpAddress(address);
                        }
                    }
                    else
                    {
                        _resolvedServiceInstance = serviceInstance;
                    }
                    // The event is set on every match, so the wait ends at the first report, and
                    // SendRequest's extra second collects the rest.
                    _resolvingResetEvent.Set();
                }
            }
        }

        private void OnCacheServiceRemoved(ServiceInstance serviceInstance)
        {
            // ServiceRemoved is raised for any instance of this type, even one that was never in
            // the list.
            if (object.Equals(serviceInstance.Type, ServiceType))
            {
                lock (_previouslyAddedInstances)
                {
                    if (_previouslyAddedInstances.Contains(serviceInstance))
                        _previouslyAddedInstances.Remove(serviceInstance);
                }
                ServiceRemoved?.Invoke(this, serviceInstance);
            }
        }

        private void OnCacheServiceAdded(ServiceInstance serviceInstance)
        {
            // Instances whose additional data has not loaded yet are skipped. ServiceAdded is
            // raised on each qualifying report, including repeats, but the list keeps only one
            // copy.
            if (object.Equals(serviceInstance.Type, ServiceType) && serviceInstance.AdditionalDataLoaded)
            {
                lock (_previouslyAddedInstances)
                {
                    if (!_previouslyAddedInstances.Contains(serviceInstance))
                        _previouslyAddedInstances.Add(serviceInstance);
                }
                ServiceAdded?.Invoke(this, serviceInstance);
            }
        }
    }
}
