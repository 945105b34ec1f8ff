/*
 * Tracks the DNS records that describe one discovered service instance on one local interface and
 * keeps a ServiceInstance up to date from them. Each incoming batch of records goes through
 * ParseAdditionalData. It picks out this service's SRV, A, TXT and PTR records, stores each in a
 * ResourceContainer in _resources, and copies host name, port, addresses and TXT parameters into
 * ServiceInstance. Stored containers report back through RefreshNeeded, which is passed on, and
 * through DeleteNeeded, which removes them and may ask the owner to drop the whole service.
 * _resourcesLock guards _resources, and _disposeLock guards the lock itself, which Dispose sets to
 * null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using NetMulticastDNS.Messages;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;
using Lantaria.Discovery.Bonjour.MDns.Data;
using ch.AlraBex.Lantaria;

namespace Lantaria.Discovery.Bonjour.DnsSd.Data
{
    public class ServiceContainer : IDisposable
    {
        /// <summary>
        /// Only held records received more than this long before a new record can be flushed by it,
        /// so records that arrived less than one second earlier are kept; see
        /// FlushResourcesIfNeeded.
        /// </summary>
        public static readonly TimeSpan FLUSH_DISCOVERY_GRACE_TIME = new TimeSpan(0, 0, 0, 1);
        
        /// <summary>
        /// Serialises the check and set of _isRemoving, so DeleteNeeded is raised at most once.
        /// </summary>
        private readonly object _deletionObjectLock = new object();

        /// <summary>
        /// Keeps _resourcesLock from being disposed or nulled while another thread is using it.
        /// </summary>
        private readonly object _disposeLock = new object();

        private static readonly Logger _logger = LoggerProvider.GetLogger("ServiceDataContainer");
        /// <summary>
        /// Held records, one container per record as matched by EqualsWithoutTimeToLive; read and
        /// written under _resourcesLock while that lock is not null.
        /// </summary>
        private readonly List<ResourceContainer> _resources = new List<ResourceContainer>();

        /// <summary>
        /// Becomes null once Dispose has run; each path that can race with disposal checks it for
        /// null under _disposeLock first.
        /// </summary>
        private ReaderWriterLockSlim _resourcesLock =
            new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Set once DeleteNeeded has been raised and never reset.
        /// </summary>
        private bool _isRemoving;

        /// <summary>
        /// Raised with the container whose deletion left this service without its SRV record or
        /// without any records.
        /// </summary>
        public event Action<ServiceContainer, ResourceContainer> DeleteNeeded;
        /// <summary>
        /// Forwards a ResourceContainer's own RefreshNeeded, adding this service as the sender.
        /// </summary>
        public event Action<ServiceContainer, ResourceContainer> RefreshNeeded;

        /// <summary>
        /// serviceConsumedResource receives the records from resources that belong to this service,
        /// so the caller can tell which records of the batch were used.
        /// </summary>
        public ServiceContainer(string serviceFullName, IPAddress localInterface,
            Source source, IEnumerable<IResource> resources,
            out List<IResource> serviceConsumedResource)
        {
            LocalInterface = localInterface;

            // ServiceInstance must exist before parsing, because every handler reads its FullName
            // or AdditionalInformations.
            ServiceInstance = new ServiceInstance(serviceFullName, source);
            serviceConsumedResource = new List<IResource>(ParseAdditionalData(resources));
        }

        /// <summary>
        /// Copies the records into a new list inside the read lock, so callers enumerate a
        /// snapshot.
        /// </summary>
        public IEnumerable<IResource> Resources => ReadResources(l => l.Select(r => r.Resource).ToList());

        /// <summary>
        /// True when no record is held, since All on an empty list is true.
        /// </summary>
        public bool IsStillValid => ReadResources(l => l.All(r => r.IsStillValid));

        /// <summary>
        /// Runs read under the read lock while the lock exists; after Dispose it reads the list
        /// unlocked, by then cleared. _disposeLock is held throughout, so Dispose cannot null the
        /// lock between the null check and EnterReadLock.
        /// </summary>
        private T ReadResources<T>(Func<List<ResourceContainer>, T> read)
        {
            lock (_disposeLock)
            {
                if (_resourcesLock == null)
                {
                    return read(_resources);
                }
                _resourcesLock.EnterReadLock();
                try
                {
                    return read(_resources);
                }
                finally
                {
                    _resourcesLock.ExitReadLock();
                }
            }
        }

        public ServiceInstance ServiceInstance { get; set; }

        public IPAddress LocalInterface { get; set; }

        /// <summary>
        /// Sends a later batch through the same parsing as the constructor and returns the records
        /// this service used; a NullReferenceException during parsing yields an empty result
        /// instead.
        /// </summary>
        public IEnumerable<IResource> Refresh(IEnumerable<IResource> resources)
        {
            try
            {
                return ParseAdditionalData(resources);
            }
            catch (NullReferenceException)
            {
                // This can happen when service fully loaded but some resources are missing
                return Enumerable.Empty<IResource>();
            }
        }

        /// <summary>
        /// Loaded means at least one address is known and the port is non-zero; in this class the
        /// port is set only from an SRV record.
        /// </summary>
        public bool IsFullyLoaded()
        {
            return ServiceInstance.Addresses.Any() && ServiceInstance.AdditionalInformations.Port != 0;
        }

        /// <summary>
        /// Detaches and disposes every held container under the write lock, then disposes
        /// ServiceInstance, then disposes and nulls _resourcesLock under _disposeLock. A second
        /// call does nothing because the lock is already null.
        /// </summary>
        public void Dispose()
        {
            if (_resourcesLock != null)
            {
                _resourcesLock.EnterWriteLock();
                try
                {
                    // Iterates over a copy so the list can be cleared afterwards; each container's
                    // handlers are detached before its Dispose, so this service stops reacting to
                    // its events.
                    foreach (var resource in _resources.ToList())
                    {
                        resource.RefreshNeeded -= OnResourceContainerRefreshNeeded;
                        resource.DeleteNeeded -= OnResourceContainerDeleteNeeded;

                        resource.Dispose();
                    }

                    _resources.Clear();
                }
                finally
                {
                    _resourcesLock.ExitWriteLock();
                }

                ServiceInstance.Dispose();

                lock (_disposeLock)
                {
                    _resourcesLock.Dispose();
                    _resourcesLock = null;
                }
            }
        }

        
        /// <summary>
        /// Order matters: SRV goes first because it sets HostName, which HandleAResources uses to
        /// pick the A records of the same batch; TXT and PTR then match on the service full name.
        /// </summary>
        private IEnumerable<IResource> ParseAdditionalData(IEnumerable<IResource> resources)
        {
            var usedResources = new List<IResource>();

            var serviceFullName = ServiceInstance.FullName;

            HandleSrvResources(resources, serviceFullName, usedResources);

            HandleAResources(resources, usedResources);

            HandleTxtResources(resources, serviceFullName, usedResources);

            HandlePtrResources(resources, serviceFullName, usedResources);

            return usedResources;
        }

        /// <summary>
        /// PTR records named _services._dns-sd._udp.local belong to DNS-SD service-type
        /// enumeration, not to an instance, so they are skipped. ptrResources is a deferred query,
        /// evaluated once by the loop and again by AddRange.
        /// </summary>
        private void HandlePtrResources(IEnumerable<IResource> resources, string serviceFullName, List<IResource> usedResources)
        {
            var ptrResources = resources.OfType<PointerGenericResourceRecord>()
                .Where(r => r.InternetClassType == InternetClassType.PTR &&
                            r.Name.GetFullName() != "_services._dns-sd._udp.local" &&
                            r.Data.GetFullName() == serviceFullName);

            foreach (var resource in ptrResources)
            {
                // Flushing runs before the add, so held records that CanBeFlushedBy the newcomer
                // are flushed first.
                FlushResourcesIfNeeded(resource);
                AddOrUpdateResource(resource);
            }

            usedResources.AddRange(ptrResources);
        }

        private void HandleTxtResources(IEnumerable<IResource> resources, string serviceFullName, List<IResource> usedResources)
        {
            // Filters on record type and name before OfType, so only TXT records named after this
            // service are taken.
            var txtResources = resources.Where(r => r.InternetClassType == InternetClassType.TXT &&
                                                    r.Name.GetFullName() == serviceFullName).OfType<TextGenericResourceRecord>();

            foreach (var resource in txtResources)
            {
                FlushResourcesIfNeeded(resource);
                AddOrUpdateResource(resource);
            }

            // Taken after the loop, so the parameter set includes the TXT records just added;
            // RefreshParameters then reports only what differs from the previous set.
            _resourcesLock.EnterReadLock();
            try
            {
                // Builds the parameters from all TXT records still held, skipping those in the
                // grace period, not only from this batch. Each line splits at its first '=', so
                // "a=b=c" gives key "a" and value "b=c", and "flag" gives "flag" with an empty
                // value. A key that repeats across lines keeps its first value, as DNS-SD asks.
                var parameters = _resources.Where(r => r.Resource is TextGenericResourceRecord && !r.IsInGracePeriod)
                    .SelectMany(r => ((TextGenericResourceRecord)r.Resource).Data.Lines)
                    .Select(l => l.Split(new[] { '=' }, 2))
                    .GroupBy(l => l[0])
                    .Select(g => g.First())
                    .ToDictionary(l => l[0], l => l.Length > 1 ? l[1] : "");

                ServiceInstance.AdditionalInformations.RefreshParameters(parameters);
            }
            finally
            {
                _resourcesLock.ExitReadLock();
            }
            usedResources.AddRange(txtResources);
        }

        private void HandleAResources(IEnumerable<IResource> resources, List<IResource> usedResources)
        {
            // Collects this batch's addresses so that ServiceInstance receives them as one list.
            var hostAddresses = new List<IPAddress>();
            // Only A records whose name equals the current HostName match, so none are taken until
            // an SRV record has set it, in this batch or an earlier one.
            foreach (var resource in resources.Where(r =>
                             r.InternetClassType == InternetClassType.A &&
                             r.Name.GetFullName() == ServiceInstance.AdditionalInformations.HostName)
                         .OfType<InternetProtocolAddressGenericResourceRecord>())
            {
                hostAddresses.Add(resource.Data.Address);
                AddOrUpdateResource(resource);
                usedResources.Add(resource);
            }

            // Nothing is reported when the batch has no matching A record.
            if (hostAddresses.Any())
            {
                // The second argument is the removed list, null here because this path only adds.
                ServiceInstance.HandleAddressesChanged(hostAddresses, null);
            }
        }

        private void HandleSrvResources(IEnumerable<IResource> resources, string serviceFullName, List<IResource> usedResources)
        {
            // Only the first SRV record for this service is used; the as-cast gives null if that
            // record is not a ServiceInformationGenericResourceRecord, and then this step changes
            // nothing.
            var serviceResource = resources.Where(r =>
                    r.InternetClassType == InternetClassType.SRV && r.Name.GetFullName() == serviceFullName)
                .FirstOrDefault() as ServiceInformationGenericResourceRecord;
            if (serviceResource != null)
            {
                ServiceInstance.AdditionalInformations.HostName = serviceResource.Data.CanonicalTargetHostName.GetFullName();
                ServiceInstance.AdditionalInformations.Port = serviceResource.Data.Port;
                AddOrUpdateResource(serviceResource);
                usedResources.Add(serviceResource);
            }
        }

        /// <summary>
        /// Does nothing if a record equal to newResource apart from its TTL is already held, so a
        /// repeated answer never flushes. Otherwise it flushes held records that CanBeFlushedBy it
        /// and were received more than FLUSH_DISCOVERY_GRACE_TIME ago: a record received 0.5 s
        /// earlier is kept, one received 3 s earlier is flushed.
        /// </summary>
        private void FlushResourcesIfNeeded(IResource newResource)
        {
            _resourcesLock.EnterWriteLock();
            try
            {
                if (_resources.All(r => !r.Resource.EqualsWithoutTimeToLive(newResource)))
                {
                    // ToArray fixes the set before any Flush runs, so the loop enumerates a
                    // snapshot rather than _resources itself.
                    foreach (var resource in _resources.Where(r =>
                                 !r.Resource.EqualsWithoutTimeToLive(newResource) &&
                                 r.Resource.CanBeFlushedBy(newResource) &&
                                 LantariaEnvironment.Instance.Now - r.ReceivedAt > FLUSH_DISCOVERY_GRACE_TIME)
                                 .ToArray())
                    {
                        resource.Flush();
                    }
                }
            }
            finally
            {
                _resourcesLock.ExitWriteLock();
            }
        }


        /// <summary>
        /// A record matching a held one apart from TTL refreshes that container, whatever its TTL;
        /// an unmatched record is added only when its TTL is non-zero.
        /// </summary>
        private void AddOrUpdateResource(IResource resource)
        {
            // Only one thread can hold the upgradeable lock at a time, so two calls cannot both
            // miss the lookup and add the same record twice; the write lock is taken only for the
            // add.
            _resourcesLock.EnterUpgradeableReadLock();
            try
            {
                var container = _resources.FirstOrDefault(r => r.Resource.EqualsWithoutTimeToLive(resource));
                if (container != null)
                {
                    _logger.Debug($"RefreshModel ressource refresh for service '{ServiceInstance.FullName}': {resource}");
                    container.Refresh(resource);
                }
                else if (resource.TimeToLive != TimeSpan.Zero) // or resource ttl is 0s -> RFC 6762 : Goodbye packet
                {
                    _logger.Debug($"RefreshModel ressource adding for service '{ServiceInstance.FullName}': {resource}");
                    container = new ResourceContainer(resource);
                    _resourcesLock.EnterWriteLock();
                    try
                    {
                        _resources.Add(container);

                        container.RefreshNeeded += OnResourceContainerRefreshNeeded;
                        container.DeleteNeeded += OnResourceContainerDeleteNeeded;
                    }
                    finally
                    {
                        _resourcesLock.ExitWriteLock();
                    }
                }
            }
            finally
            {
                _resourcesLock.ExitUpgradeableReadLock();
            }
        }

        private void OnResourceContainerRefreshNeeded(ResourceContainer obj)
        {
            RefreshNeeded?.Invoke(this, obj);
        }

        /// <summary>
        /// Returns at once after Dispose. Otherwise it detaches, disposes and removes the container
        /// under the write lock, then calls HandleResourceDeleted after releasing it.
        /// </summary>
        private void OnResourceContainerDeleteNeeded(ResourceContainer resourceContainer)
        {
            lock (_disposeLock)
            {
                if (_resourcesLock == null)
                {
                    return;
                }
                _resourcesLock.EnterWriteLock();
                try
                {
                    resourceContainer.RefreshNeeded -= OnResourceContainerRefreshNeeded;
                    resourceContainer.DeleteNeeded -= OnResourceContainerDeleteNeeded;
                    resourceContainer.Dispose();
                    _resources.Remove(resourceContainer);
                }
                finally
                {
                    _resourcesLock.ExitWriteLock();
                }
            }

            HandleResourceDeleted(resourceContainer);
        }

        private void HandleResourceDeleted(ResourceContainer resourceContainer)
        {
            bool isLastResource;
            lock (_disposeLock)
            {
                if (_resourcesLock == null)
                {
                    return;
                }
                _resourcesLock.EnterReadLock();
                try
                {
                    // Example: deleting one TXT record while SRV and A records remain leaves
                    // isLastResource false; deleting the SRV record makes it true.
                    isLastResource = resourceContainer.Resource.InternetClassType == InternetClassType.SRV ||
                                     !_resources.Any();
                    // An A record's address is reported to ServiceInstance as removed.
                    if (resourceContainer.Resource.InternetClassType == InternetClassType.A &&
                        resourceContainer.Resource is InternetProtocolAddressGenericResourceRecord)
                    {
                        ServiceInstance.HandleAddressesChanged(null,
                            new List<IPAddress>
                            {
                                ((InternetProtocolAddressGenericResourceRecord)resourceContainer.Resource).Data.Address
                            });
                    }
                }
                finally
                {
                    _resourcesLock.ExitReadLock();
                }
            }

            // DeleteNeeded is raised outside _disposeLock and the read lock, and _isRemoving makes
            // only the first qualifying deletion raise it.
            if (isLastResource)
            {
                lock (_deletionObjectLock)
                {
                    if (!_isRemoving)
                    {
                        _isRemoving = true;
                        DeleteNeeded?.Invoke(this, resourceContainer);
                    }
                }
            }
        }

    }
}
