/*
 * Keeps one process-wide cache of discovered DNS-SD service instances, with one ServiceContainer
 * per instance. Containers are built from mDNS responses that NodeDiscovery delivers, and they are
 * dropped when their interface is lost, a record expires or the last interested caller stops. A
 * caller registers an interest predicate with Start and later passes the returned Guid to Stop.
 * The first registration starts a background thread, and removing the last one stops that thread
 * and empties the cache. Containers ask for record refreshes through their events; those records
 * are queued and sent back to NodeDiscovery in batches. The container list is guarded by a
 * reader-writer lock, while the predicate table and start state are guarded by lock(this).
 */
namespace Lantaria.Discovery.Bonjour.DnsSd.Data;

using System.Collections.Concurrent;
using System.Net;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Threading;
using NetMulticastDNS.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;
using Lantaria.Discovery.Bonjour.MDns;
using Lantaria.Discovery.Bonjour.MDns.Data;

/// <summary>
/// The cache contains a <see cref="List{T}"/> of <see cref="ServiceContainer"/>. All the cache system is based on the <see cref="NodeDiscovery.ResponseReceived"/> event.
/// </summary>
public class Cache
{
    /// <summary>
    /// Upper bound on how many queued records go into one refresh request, counting the first
    /// record taken.
    /// </summary>
    private const int MAX_QUESTION_PER_MESSAGE = 30;

    /// <summary>
    /// Window, measured from the first record of a batch, during which more queued records join the
    /// same refresh request.
    /// </summary>
    private static readonly TimeSpan _timeToWait = TimeSpan.FromMilliseconds(300);
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Cache));

    private readonly List<ServiceContainer> _serviceContainers;
    private readonly ReaderWriterLockSlim _serviceContainersLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

    /// <summary>
    /// Records whose containers asked for a refresh. Filled by OnResourceContainerRefreshNeeded and
    /// drained only by the refresh thread.
    /// </summary>
    private readonly BlockingCollection<IResource> _resourcesToRefresh;
    /// <summary>
    /// Interest predicates keyed by the Guid that Start returns. Read and changed only under
    /// lock(this); a new container is kept if any predicate accepts its instance.
    /// </summary>
    private readonly Dictionary<Guid, Func<ServiceInstance, bool>> _startedInstances = new Dictionary<Guid, Func<ServiceInstance, bool>>();

    private CancellationTokenSource _cancellationTokenSource;
    private bool _isStarted;
    private MonitoredThread _refreshThread;

    public static Cache Instance { get; } = new();

    public event Action<ServiceInstance> ServiceAdded;
    public event Action<ServiceInstance> ServiceRemoved;

    /// <summary>
    /// The NodeDiscovery handlers stay attached for the whole process, so responses are handled
    /// even before Start. With no registered predicates, though, no new container is ever kept.
    /// </summary>
    private Cache()
    {
        _serviceContainers = new List<ServiceContainer>();
        _resourcesToRefresh = new BlockingCollection<IResource>();

        NodeDiscovery.Instance.InterfaceLost += HandleLostInterface;
        NodeDiscovery.Instance.ResponseReceived += HandleNewResourcesDeclaration;
    }

    /// <summary>
    /// Each call adds its own predicate and gets a fresh Guid, so several callers can share the
    /// cache. Only the call that finds _isStarted false starts the refresh thread.
    /// </summary>
    public Guid Start(Func<ServiceInstance, bool> isInterestedCheck)
    {
        lock (this)
        {
            Guid guid = Guid.NewGuid();

            _startedInstances.Add(guid, isInterestedCheck);

            if (!_isStarted)
            {
                _isStarted = true;

                StartRefreshThread();
            }

            return guid;
        }
    }

    /// <summary>
    /// Unknown Guids are ignored. ClearCache runs only after lock(this) is released, so removal
    /// notifications and disposal happen outside that lock.
    /// </summary>
    public void Stop(Guid guidToStop)
    {
        bool mustCleanCache = false;

        lock (this)
        {
            if (_startedInstances.ContainsKey(guidToStop))
            {
                _startedInstances.Remove(guidToStop);

                if (_isStarted && !_startedInstances.Any())
                {
                    _isStarted = false;

                    StopRefreshThread();

                    mustCleanCache = true;
                }
            }
        }

        if (mustCleanCache)
        {
            ClearCache();
        }
    }

    /// <summary>
    /// Clears all cache entries for all local interfaces.
    /// </summary>
    public void ClearCache()
    {
        // The upgradeable read lock lets ClearServiceContainer take the write lock for each
        // removal. Iterating a ToArray copy keeps the loop valid while entries are removed.
        _serviceContainersLock.EnterUpgradeableReadLock();
        try
        {
            foreach (ServiceContainer serviceContainer in _serviceContainers.ToArray())
            {
                ClearServiceContainer(serviceContainer);
            }
        }
        finally
        {
            _serviceContainersLock.ExitUpgradeableReadLock();
        }
    }

    /// <summary>
    /// Search a service by its full name like ServiceName._type._tcp.local
    /// </summary>
    /// <param name="fullName">The full name of the service to fetch. Case is not sensitive.</param>
    public ServiceInstance FindService(string fullName)
    {
        _serviceContainersLock.EnterReadLock();
        try
        {
            return _serviceContainers
                   .Select(s => s.ServiceInstance)
                   .FirstOrDefault(s => s.FullName.Equals(fullName, StringComparison.InvariantCultureIgnoreCase));
        }
        finally
        {
            _serviceContainersLock.ExitReadLock();
        }
    }

    /// <summary>
    /// Clear the cache entry of the service container associated to the service name.
    /// </summary>
    /// <param name="fullServiceName">The fully qualified service name.</param>
    public void ClearCacheEntry(string fullServiceName)
    {
        _serviceContainersLock.EnterReadLock();
        ServiceContainer serviceContainer;
        try
        {
            // The name must match exactly, case included. The container is cleared only after the
            // read lock is released, because a plain read lock cannot be upgraded to the write
            // lock that ClearServiceContainer enters.
            serviceContainer = _serviceContainers.FirstOrDefault(s => s.ServiceInstance.FullName == fullServiceName);
        }
        finally
        {
            _serviceContainersLock.ExitReadLock();
        }

        // ClearServiceContainer raises the removed event for the instance.
        if (serviceContainer != null)
        {
            ClearServiceContainer(serviceContainer);
        }
    }

    /// <summary>
    /// Handles one response in phases. First, PTR answers create new containers or mark existing
    /// ones for refresh. Next, records that no container consumed are matched against existing
    /// containers. Last, additions are announced. Container refreshes run while no lock is held.
    /// </summary>
    private void HandleNewResourcesDeclaration(NodeDiscovery nodeDiscovery, IPAddress localInterface, Source source, IEnumerable<IResource> resources)
    {
        List<IResource> usedResources = new();
        List<ServiceInstance> newServices = new();

        // Upgradeable, so that the loop can enter the write lock to add a container while keeping
        // its view of the list.
        _serviceContainersLock.EnterUpgradeableReadLock();
        // refresh servicesContainers
        var resourcesToRefresh = new List<(ServiceContainer serviceContainer, List<IResource> resources)>();
        var resourcesToCheckWithFlush = new List<(IResource untreatedResource, List<ServiceContainer> concernedServiceContainer)>();
        try
        {
            // Only PTR records that name a service instance are used. The DNS-SD service-type
            // enumeration name is skipped, since its data names a service type and not an
            // instance.
            foreach (PointerGenericResourceRecord serviceDeclaration in resources.OfType<PointerGenericResourceRecord>()
                                                                                    .Where(r => r.InternetClassType == InternetClassType.PTR && r.Name.GetFullName() != "_services._dns-sd._udp.local"))
            {
                ServiceContainer serviceContainer = _serviceContainers.FirstOrDefault(f => f.ServiceInstance.FullName == serviceDeclaration.Data.GetFullName());

                if (serviceContainer == null)
                {
                    try
                    {   
                        // The container is built from the whole response and reports, through
                        // newUsedResources, which records it took. Those records are left out of
                        // the later matching phases even if the container is then discarded. An
                        // ArgumentException from construction skips this declaration silently.
                        serviceContainer = new ServiceContainer(serviceDeclaration.Data.GetFullName(), localInterface, source, resources, out List<IResource> newUsedResources);
                        usedResources.AddRange(newUsedResources);

                        bool mustBeTracked;

                        lock (this)
                        {
                            // Predicates run under lock(this), so Start and Stop cannot change the
                            // table while it is enumerated.
                            mustBeTracked = _startedInstances.Any(i => i.Value.Invoke(serviceContainer.ServiceInstance));
                        }

                        // A container is kept only if some caller wants it and it is fully loaded.
                        // Otherwise it is disposed at once, and a later response may build it
                        // again.
                        if (mustBeTracked && serviceContainer.IsFullyLoaded())
                        {
                            _logger.Trace($"Adding service container to cache : {serviceContainer}");
                            serviceContainer.DeleteNeeded += OnResourceContainerDeleteNeeded;
                            serviceContainer.RefreshNeeded += OnResourceContainerRefreshNeeded;

                            _serviceContainersLock.EnterWriteLock();
                            try
                            {
                                _serviceContainers.Add(serviceContainer);
                            }
                            finally
                            {
                                _serviceContainersLock.ExitWriteLock();
                            }

                            newServices.Add(serviceContainer.ServiceInstance);
                        }
                        else
                        {
                            serviceContainer.Dispose();
                        }
                    }
                    catch (ArgumentException) { }
                }
                else
                {
                    _logger.Trace($"Refreshing container : {serviceContainer} with resources : {string.Join(", ", resources)}");

                    // A known instance receives every record of the response. The refresh itself
                    // is applied after the lock is released.
                    resourcesToRefresh.Add((serviceContainer, resources.ToList()));
                }
            }
        }
        finally
        {
            _serviceContainersLock.ExitUpgradeableReadLock();
        }

        foreach ((ServiceContainer serviceContainer, List<IResource> resourceList) in resourcesToRefresh)
        {
            // Records each container reports as used are left out of the matching phases below.
            usedResources.AddRange(serviceContainer.Refresh(resourceList));
        }

        // All names are unique on the local network. If a name already exists in the cache
        // and we get a new announce or response with another host address then we should update
        // the host and port of the service.
        _serviceContainersLock.EnterUpgradeableReadLock();
        try
        {
            // Leftover non-PTR records are deduplicated and paired with containers that already
            // hold an equal record ignoring TTL, so those containers refresh from the newly
            // received copy.
            foreach (IResource untreatedResource in resources.Except(usedResources).Where(resource => resource.InternetClassType != InternetClassType.PTR).Distinct().ToArray())
            {
                List<ServiceContainer> concernedServicesContainers = _serviceContainers.Where(serviceContainer => serviceContainer.Resources.Any(resource => resource.EqualsWithoutTimeToLive(untreatedResource))).ToList();

                resourcesToCheckWithFlush.Add((untreatedResource, concernedServicesContainers));
            }

            // Leftover records carrying the cache-flush flag are paired with containers holding a
            // different record they can flush. A record may be queued by both loops.
            foreach (IResource untreatedResource in resources.Except(usedResources).Where(resource => resource.IsFlushResource).ToArray())
            {
                List<ServiceContainer> concernedServicesContainers = _serviceContainers.Where(serviceContainer => serviceContainer.Resources.Any(resource => resource.CanBeFlushedBy(untreatedResource) && !resource.EqualsWithoutTimeToLive(untreatedResource))).ToList();

                resourcesToCheckWithFlush.Add((untreatedResource, concernedServicesContainers));
            }
        }
        finally
        {
            _serviceContainersLock.ExitUpgradeableReadLock();
        }

        foreach ((IResource resourceToRefresh, List<ServiceContainer> serviceContainers) in resourcesToCheckWithFlush)
        {
            // Each pair becomes a one-record Refresh call on every matching container, made
            // outside the lock.
            serviceContainers.ForEach(s => s.Refresh(new List<IResource> { resourceToRefresh }));
        }

        // Additions are announced only after all refreshes for this response are done.
        foreach (ServiceInstance serviceInstance in newServices)
        {
            NotifyServiceAdded(serviceInstance);
        }
    }

    /// <summary>
    /// Every container learned on the lost interface is removed, and a removal notification is
    /// raised for each.
    /// </summary>
    private void HandleLostInterface(NodeDiscovery nodeDiscovery, IPAddress localInterface)
    {
        // clear all serviceContainers related to this interface
        _serviceContainersLock.EnterUpgradeableReadLock();
        try
        {
            foreach (ServiceContainer serviceContainer in _serviceContainers.Where(s => s.LocalInterface.Equals(localInterface)).ToList())
            {
                ClearServiceContainer(serviceContainer);
            }
        }
        finally
        {
            _serviceContainersLock.ExitUpgradeableReadLock();
        }
    }

    private void ClearServiceContainer(ServiceContainer serviceContainer)
    {
        // Only the Remove runs under the write lock. The notification, handler detaching and
        // Dispose follow outside it.
        _serviceContainersLock.EnterWriteLock();
        try
        {
            _serviceContainers.Remove(serviceContainer);
        }
        finally
        {
            _serviceContainersLock.ExitWriteLock();
        }

        NotifyServiceRemoved(serviceContainer.ServiceInstance);

        // Detaching before Dispose stops later timer events of this container from reaching the
        // cache.
        serviceContainer.DeleteNeeded -= OnResourceContainerDeleteNeeded;
        serviceContainer.RefreshNeeded -= OnResourceContainerRefreshNeeded;

        serviceContainer.Dispose();
    }

    private void NotifyServiceRemoved(ServiceInstance serviceInstance)
    {
        // Copying the delegate first means a handler detached meanwhile cannot turn the call into
        // a null invocation. Handler exceptions are logged at debug level and not passed on.
        Action<ServiceInstance> onServiceRemoved = ServiceRemoved;

        if (onServiceRemoved != null)
        {
            void PerformOnServiceRemoved()
            {
                try
                {
                    onServiceRemoved(serviceInstance);
                }
                catch (Exception exception)
                {
                    _logger.Debug(exception, $"Exception while notifying the removal of {serviceInstance}");
                }
            }

            // The call is handed to MonitoredTask.ExecuteTask, labelled with the method name.
            MonitoredTask.ExecuteTask(PerformOnServiceRemoved, nameof(NotifyServiceRemoved));
        }
    }

    private void NotifyServiceAdded(ServiceInstance serviceInstance)
    {
        Action<ServiceInstance> onServiceAdded = ServiceAdded;

        if (onServiceAdded != null)
        {
            void PerformOnServiceAdded()
            {
                try
                {
                    onServiceAdded(serviceInstance);
                }
                catch (Exception exception)
                {
                    _logger.Debug(exception, $"Exception while notifying the addition of {serviceInstance}");
                }
            }

            // Same pattern as NotifyServiceRemoved, for additions.
            MonitoredTask.ExecuteTask(PerformOnServiceAdded, nameof(NotifyServiceAdded));
        }
    }

    private void StartRefreshThread()
    {
        _logger.Debug("Starting refresh thread");

        // A new token source is created for each start, because a cancelled one stays cancelled.
        // This way, Stop followed by Start gets a live token.
        _cancellationTokenSource = new CancellationTokenSource();
        _refreshThread = new MonitoredThread(Refresh, "Bonjour refresh thread", false);
        _refreshThread.Thread.Start();
    }

    private void Refresh()
    {
        try
        {
            while (!_cancellationTokenSource.Token.IsCancellationRequested)
            {
                // Blocks until at least one record is queued. Cancelling the token makes Take
                // throw OperationCanceledException, which ends the outer loop.
                List<IResource> resources = new List<IResource> { _resourcesToRefresh.Take(_cancellationTokenSource.Token) };

                DateTime start = LantariaEnvironment.Instance.Now;
                int i = 1;

                // Gathers more records until the batch holds MAX_QUESTION_PER_MESSAGE or the
                // window since start has passed. For example, records arriving at 0, 50 and 120
                // ms, followed by none, form one batch of three that is sent at about 300 ms.
                while (i < MAX_QUESTION_PER_MESSAGE && LantariaEnvironment.Instance.Now - start <= _timeToWait)
                {
                    // Clamped at zero so that a pass late in the window never requests a negative
                    // timeout.
                    int remainingMilliseconds = Math.Max(0, (int)(_timeToWait - (LantariaEnvironment.Instance.Now - start)).TotalMilliseconds);

                    if (_resourcesToRefresh.TryTakeSafe(out IResource resource, remainingMilliseconds, _cancellationTokenSource.Token))
                    {
                        resources.Add(resource);
                        i++;
                    }
                }

                // Duplicates, such as the same record queued again by repeated refresh timers, are
                // dropped before the request is made.
                NodeDiscovery.Instance.AskRefresh(resources.Distinct());
            }
        }
        catch (OperationCanceledException)
        {
            _logger.Debug("Refresh thread cancelled");
        }
        catch (Exception exception)
        {
            // Any other exception is logged and ends the thread; nothing here restarts it.
            _logger.Error(exception, "Exception while refreshing");
        }
    }

    private void StopRefreshThread()
    {
        _logger.Debug("Stopping refresh thread");

        _cancellationTokenSource.Cancel();
        // Join blocks the caller, which in Stop still holds lock(this), until the thread sees
        // cancellation and exits.
        _refreshThread.Thread.Join();
    }

    private void OnResourceContainerRefreshNeeded(ServiceContainer serviceContainer, ResourceContainer resourceContainer)
    {
        // Only the record is queued; the refresh thread batches it into a request.
        _resourcesToRefresh.Add(resourceContainer.Resource);
    }

    private void OnResourceContainerDeleteNeeded(ServiceContainer serviceContainer, ResourceContainer resourceContainer)
    {
        // One expired record removes the whole service container and raises ServiceRemoved.
        ClearServiceContainer(serviceContainer);
    }
}
