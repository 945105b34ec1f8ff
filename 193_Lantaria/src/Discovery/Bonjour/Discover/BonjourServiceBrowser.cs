/*
 * Keeps a per-type cache of network services built by registered factories, and raises
 * ServiceFound and ServiceLost as listeners report instances appearing and disappearing. Start
 * records a factory, creates and starts one listener per new service type, and replays instances
 * that listener already knows. Stop tears that down once no remaining factory uses the type.
 * Listener callbacks turn each instance into a service through matching factories and store it by
 * instance name, and later endpoint or parameter changes go to the stored service. The factory
 * list has a plain lock, while the cache and listener maps share a reader-writer lock. The resolve
 * methods ask a listener for named instances without adding to the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Lantaria.Discovery.Bonjour.DnsSd;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace Lantaria.Discovery.Bonjour.Discover
{
    public class BonjourServiceBrowser : INetworkServiceBrowser, IDisposable
    {
        /// <summary>
        /// The outer key is the service type and the inner key is the instance name. An inner map
        /// exists only between Start setting up a listener for that type and Stop removing it.
        /// </summary>
        private readonly Dictionary<ServiceType, Dictionary<string, BonjourService>> _services;
        public IEnumerable<INetworkService> AvailableServices
        {
            get
            {
                _servicesReaderWriterLockSlim.EnterReadLock();
                try
                {
                    // The query is materialized while the read lock is held, so callers get a
                    // snapshot.
                    return _services.SelectMany(s => s.Value.Values).ToList();
                }
                finally
                {
                    _servicesReaderWriterLockSlim.ExitReadLock();
                }
            }
        }

        public event EventHandler<INetworkServiceBrowser, EventArgs<INetworkService>> ServiceFound;
        public event EventHandler<INetworkServiceBrowser, EventArgs<INetworkService>> ServiceLost;

        /// <summary>
        /// One listener per service type, added and removed together with the matching entry in
        /// _services.
        /// </summary>
        private readonly Dictionary<ServiceType, ServiceListener> _serviceListeners;
        /// <summary>
        /// Holds the token returned by each listener's Start, which is handed back to that
        /// listener's Stop when the type is dropped.
        /// </summary>
        private readonly Dictionary<ServiceType, Guid> _startToken = new Dictionary<ServiceType, Guid>();
        private readonly List<BonjourServiceFactory> _factories;
        private readonly object _factoriesReaderWriterLock = new object();
        /// <summary>
        /// Guards _services, _serviceListeners and _startToken. In Start and Stop the factory lock
        /// is always taken first and this lock inside it.
        /// </summary>
        private readonly ReaderWriterLockSlim _servicesReaderWriterLockSlim = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private const int MINIMUM_MS_BETWEEN_FULL_REFRESH = 2000;
        private static readonly Logger _logger = LoggerProvider.GetLogger("BonjourServiceBrowser");

        public BonjourServiceBrowser()
        {
            _factories = new List<BonjourServiceFactory>();
            _services = new Dictionary<ServiceType, Dictionary<string, BonjourService>>();
            _serviceListeners = new Dictionary<ServiceType, ServiceListener>();
        }

        /// <summary>
        /// Force a full refresh on the network library
        /// This should be called when performing network discovery of service already registered
        /// It will really perform refresh when registarting a service if at leat MINIMUM_MS_BETWEEN_FULL_REFRESH
        /// milliseconds has passed since the last real refresh
        /// </summary>
        public void ForceFullRefresh()
        {
            DoFullRefresh();
        }

        /// <summary>
        /// This field is static, so the refresh throttle is shared by every browser in the process.
        /// It starts at the time the type is initialized, so no real refresh happens during the
        /// first 2000 ms.
        /// </summary>
        private static DateTime _lastFullUpdateDate = LantariaEnvironment.Instance.Now;
        private static readonly object _lastFullUpdateObjectLock = new object();

        public static void DoFullRefresh()
        {
            // TryEnter does not wait: a caller arriving while another thread holds the lock
            // returns at once without refreshing. For example, calls 0.5 s and 1.9 s after the
            // last refresh do nothing, while a call at 2.1 s refreshes and resets the time.
            if (Monitor.TryEnter(_lastFullUpdateObjectLock))
            {
                try
                {
                    if ((LantariaEnvironment.Instance.Now - _lastFullUpdateDate).TotalMilliseconds >= 2000)
                    {
                        ServiceListener.DoFullRefresh();
                        // The time is stamped after the refresh returns, so the next 2000 ms gap
                        // counts from the end of this refresh.
                        _lastFullUpdateDate = LantariaEnvironment.Instance.Now;
                    }
                }
                finally
                {
                    Monitor.Exit(_lastFullUpdateObjectLock);
                }
            }
        }
        
        /// <summary>
        /// Adding the same factory twice does nothing. A further factory for a type that is already
        /// running is recorded and shares the existing listener, but no earlier instances are
        /// replayed for it.
        /// </summary>
        public void Start(BonjourServiceFactory factory)
        {
            List<ServiceInstance> previousServices = null;
            ServiceType serviceType = null;
            lock (_factoriesReaderWriterLock)
            {
                if (!_factories.Contains(factory))
                {
                    _factories.Add(factory);
                    serviceType = new ServiceType(factory.ServiceTypeWithDomain);

                    // The upgradeable read lock keeps the existence check and the insert together,
                    // so no other thread can add the same type in between.
                    _servicesReaderWriterLockSlim.EnterUpgradeableReadLock();
                    try
                    {
                        if (!_services.ContainsKey(serviceType))
                        {
                            _servicesReaderWriterLockSlim.EnterWriteLock();
                            try
                            {
                                _services.Add(serviceType, new Dictionary<string, BonjourService>());
                                _serviceListeners.Add(serviceType, ServiceListener.GetInstance(serviceType));
                                _serviceListeners[serviceType].ServiceAdded += OnServiceAdded;
                                _serviceListeners[serviceType].ServiceRemoved += OnServiceRemoved;
                                // Handlers are attached before the listener is started, so
                                // instances it reports once running reach OnServiceAdded.
                                _startToken[serviceType] = _serviceListeners[serviceType].Start();
                            }
                            finally
                            {
                                _servicesReaderWriterLockSlim.ExitWriteLock();
                            }
                            // The known instances are copied while the upgradeable lock is still
                            // held; replaying them happens below, outside every lock.
                            previousServices = _serviceListeners[serviceType].GetPreviouslyDeclaredService().ToList();
                        }
                    }
                    finally
                    {
                        _servicesReaderWriterLockSlim.ExitUpgradeableReadLock();
                    }
                }
            }
            // The replay runs outside all locks because OnServiceAdded takes the reader-writer
            // lock itself and raises ServiceFound. The factory is already in _factories, so it
            // matches there.
            if (previousServices != null)
            {
                foreach (var service in previousServices)
                {
                    OnServiceAdded(_serviceListeners[serviceType], service);
                }
            }
        }

        /// <summary>
        /// Removes the type's listener and all of its cached services once no started factory
        /// shares that type, and raises no ServiceLost for the dropped entries.
        /// </summary>
        public void Stop(BonjourServiceFactory factory)
        {
            Guid? startToken = null;
            ServiceListener serviceListener = null;
            lock (_factoriesReaderWriterLock)
            {
                if (_factories.Contains(factory))
                {
                    _factories.Remove(factory);
                    var serviceType = new ServiceType(factory.ServiceTypeWithDomain);
                    _servicesReaderWriterLockSlim.EnterUpgradeableReadLock();
                    try
                    {
                        // The type is dropped only when no remaining factory has the same
                        // ServiceTypeWithDomain. Otherwise only the factory is removed and the
                        // listener keeps running.
                        if (_services.ContainsKey(serviceType) && !_factories.Any(f => f.ServiceTypeWithDomain == factory.ServiceTypeWithDomain))
                        {
                            _servicesReaderWriterLockSlim.EnterWriteLock();
                            try 
                            {
                                startToken = _startToken[serviceType];
                                serviceListener = _serviceListeners[serviceType];
                                _startToken.Remove(serviceType);
                                _serviceListeners[serviceType].ServiceAdded -= OnServiceAdded;
                                _serviceListeners[serviceType].ServiceRemoved -= OnServiceRemoved;
                                _services.Remove(serviceType);
                                _serviceListeners.Remove(serviceType);
                            }
                            finally
                            {
                                _servicesReaderWriterLockSlim.ExitWriteLock();
                            }
                        }
                    }
                    finally
                    {
                        _servicesReaderWriterLockSlim.ExitUpgradeableReadLock();
                    }
                }
            }
            // The listener is stopped after every lock is released. startToken is set whenever
            // serviceListener is, and the null-conditional call skips evaluating startToken.Value
            // when no listener was taken out.
            serviceListener?.Stop(startToken.Value);
        }

        /// <summary>
        /// Disposes each listener still held, then the lock itself. After that, any member that
        /// takes the lock throws ObjectDisposedException.
        /// </summary>
        public void Dispose()
        {
            _servicesReaderWriterLockSlim.EnterWriteLock();
            try
            {
                foreach (var l in _serviceListeners.Values)
                {
                    l.Dispose();
                }
            }
            finally
            {
                _servicesReaderWriterLockSlim.ExitWriteLock();
            }
            _servicesReaderWriterLockSlim.Dispose();
        }

        /// <summary>
        /// Looks up each name as name plus "." plus ServiceTypeWithDomain and returns a map from
        /// the bare name to a created service. The value is null when the instance did not resolve
        /// or the factory declined it. If the type was never started, a listener comes from
        /// ServiceListener.GetInstance without being stored here.
        /// </summary>
        public Dictionary<string, BonjourService> ResolveServices(BonjourServiceFactory factory, IEnumerable<string> serviceNames, System.Threading.CancellationToken cancellationToken)
        {
            // Duplicates are removed first because ToDictionary below throws on a repeated key.
            // For example, names a, a, b give two lookups and two result keys.
            serviceNames = serviceNames.Distinct().ToArray();
            var serviceType = new ServiceType(factory.ServiceTypeWithDomain);
            _servicesReaderWriterLockSlim.EnterReadLock();
            try
            {
                var serviceListener = _serviceListeners.ContainsKey(serviceType) ? _serviceListeners[serviceType] : ServiceListener.GetInstance(serviceType);
                var servicesInstances = serviceNames.ToDictionary(sn => sn, sn => sn + "." + factory.ServiceTypeWithDomain);
                var resolvedServices = serviceListener.ResolveServicesInstances(servicesInstances.Values, cancellationToken);
                Dictionary<string, BonjourService> resolvedServiceNames = new Dictionary<string, BonjourService>();
                foreach(var name in servicesInstances)
                {
                    if(resolvedServices.ContainsKey(name.Value))
                    {
                        var serviceInstance = resolvedServices[name.Value];
                        if (factory.TryCreate(serviceInstance.Name, serviceInstance.EndPoints, serviceInstance.AdditionalInformations.HostName, serviceInstance.AdditionalInformations.Parameters.ToDictionary(p=>p.Key, p=>p.Value), 0, out var service))
                        {
                            resolvedServiceNames[name.Key] = service;
                        }
                        else
                        {
                            resolvedServiceNames[name.Key] = null;
                        }
                    }
                    else
                    {
                        resolvedServiceNames[name.Key] = null;
                    }
                }

                return resolvedServiceNames;
            }
            finally
            {
                _servicesReaderWriterLockSlim.ExitReadLock();
            }
        }
        /// <summary>
        /// Resolves a single name within a timeout, the same way as ResolveServices. Any exception
        /// from the listener or factory is logged and reported as false with a null service.
        /// </summary>
        public bool TryResolveService(BonjourServiceFactory factory, string serviceName, TimeSpan cardResolvingTimeout, out BonjourService networkService)
        {
            var serviceType = new ServiceType(factory.ServiceTypeWithDomain);
            _servicesReaderWriterLockSlim.EnterReadLock();
            try
            {
                var serviceListener = _serviceListeners.ContainsKey(serviceType) ? _serviceListeners[serviceType] : ServiceListener.GetInstance(serviceType);
                if(!serviceListener.TryResolveServiceInstance(serviceName + "."+ factory.ServiceTypeWithDomain, cardResolvingTimeout, out var serviceInstance))
                {
                    networkService = null;
                    return false;
                }
                return factory.TryCreate(serviceInstance.Name, serviceInstance.EndPoints, serviceInstance.AdditionalInformations.HostName, serviceInstance.AdditionalInformations.Parameters.ToDictionary(p=>p.Key, p=>p.Value), 0, out networkService);
            }
            catch(Exception ex)
            {
                _logger.Error(ex, "Stupid network...");
                networkService = null;
                return false;
            }
            finally
            {
                _servicesReaderWriterLockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Same as the timeout overload, but bounded by a cancellation token, with the same error
        /// handling.
        /// </summary>
        public bool TryResolveService(BonjourServiceFactory factory, string serviceName, System.Threading.CancellationToken cancellationToken, out BonjourService networkService)
        {
            var serviceType = new ServiceType(factory.ServiceTypeWithDomain);
            _servicesReaderWriterLockSlim.EnterReadLock();
            try
            {
                var serviceListener = _serviceListeners.ContainsKey(serviceType) ? _serviceListeners[serviceType] : ServiceListener.GetInstance(serviceType);
                if(!serviceListener.TryResolveServiceInstance(serviceName + "."+ factory.ServiceTypeWithDomain, cancellationToken, out var serviceInstance))
                {
                    networkService = null;
                    return false;
                }
                return factory.TryCreate(serviceInstance.Name, serviceInstance.EndPoints, serviceInstance.AdditionalInformations.HostName, serviceInstance.AdditionalInformations.Parameters.ToDictionary(p=>p.Key, p=>p.Value), 0, out networkService);
            }
            catch(Exception ex)
            {
                _logger.Error(ex, "Stupid network...");
                networkService = null;
                return false;
            }
            finally
            {
                _servicesReaderWriterLockSlim.ExitReadLock();
            }
        }

        /// <summary>
        /// Removes the cached service for the instance and raises ServiceLost only if an entry
        /// existed, so removals of unknown or already removed instances stay silent. It also
        /// detaches the change handlers that OnServiceAdded attached.
        /// </summary>
        private void OnServiceRemoved(ServiceListener serviceListener, ServiceInstance serviceInstance)
        {
            BonjourService lostService = null;
            _servicesReaderWriterLockSlim.EnterUpgradeableReadLock();
            try
            {
                // The type is taken from the instance itself.
                var serviceType = serviceInstance.Type;
                if (_services.ContainsKey(serviceType) && _services[serviceType].ContainsKey(serviceInstance.Name))
                {
                    lostService = _services[serviceType][serviceInstance.Name];
                    _servicesReaderWriterLockSlim.EnterWriteLock();
                    try
                    {
                        _services[serviceType].Remove(serviceInstance.Name);
                    }
                    finally
                    {
                        _servicesReaderWriterLockSlim.ExitWriteLock();
                    }
                    serviceInstance.EndPointsChanged -= OnServiceInstanceEndPointsChanged;
                    serviceInstance.ParameterChanged -= OnServiceInstanceParameterChanged;
                }
            }
            finally
            {
                _servicesReaderWriterLockSlim.ExitUpgradeableReadLock();
            }

            if (lostService != null)
            {
                _logger.Debug($"Service lost: {serviceInstance.FullName} : {string.Join(" / ", serviceInstance.EndPoints)} : {serviceInstance.AdditionalInformations.Port}");
                ServiceLost?.Invoke(this, new EventArgs<INetworkService>(lostService));
            }
        }

        /// <summary>
        /// Offers the instance to each factory whose ServiceTypeWithDomain equals the instance's
        /// type name. Each factory that accepts it stores its service under the instance name,
        /// replacing any earlier entry, and raises ServiceFound. With two accepting factories for
        /// one type, the second service overwrites the first in the cache, but both are announced.
        /// </summary>
        private void OnServiceAdded(ServiceListener serviceListener, ServiceInstance serviceInstance)
        {
            // The matches are copied with ToArray before looping, so changes to _factories during
            // the loop do not alter the sequence being enumerated.
            foreach (var factory in _factories.Where(f=> f.ServiceTypeWithDomain == serviceInstance.Type.Name).ToArray())
            {
                if(factory.TryCreate(serviceInstance.Name, serviceInstance.EndPoints, serviceInstance.AdditionalInformations.HostName, serviceInstance.AdditionalInformations.Parameters.ToDictionary(p=>p.Key, p=>p.Value), 0, out var service))
                {
                    serviceInstance.EndPointsChanged += OnServiceInstanceEndPointsChanged;
                    serviceInstance.ParameterChanged += OnServiceInstanceParameterChanged;

                    _servicesReaderWriterLockSlim.EnterUpgradeableReadLock();
                    try
                    {
                        // If Stop has already dropped this type, nothing is cached here, but
                        // ServiceFound is still raised below.
                        if(_services.ContainsKey(serviceInstance.Type))
                        {
                            if(!_services[serviceInstance.Type].ContainsKey(serviceInstance.Name))
                            {
                                _servicesReaderWriterLockSlim.EnterWriteLock();
                                try
                                {
                                    _services[serviceInstance.Type].Add(serviceInstance.Name, service);
                                }
                                finally
                                {
                                    _servicesReaderWriterLockSlim.ExitWriteLock();
                                }
                            }
                            else
                            {
                                _services[serviceInstance.Type][serviceInstance.Name] = service;
                            }
                        }
                    }
                    finally
                    {
                        _servicesReaderWriterLockSlim.ExitUpgradeableReadLock();
                    }

                    _logger.Debug($"Service found: {serviceInstance.FullName} : {string.Join(" / ", serviceInstance.EndPoints)} : {serviceInstance.AdditionalInformations.Port}");
                    ServiceFound?.Invoke(this, new EventArgs<INetworkService>(service));
                }
            }
        }

        /// <summary>
        /// Finds the cached service under the upgradeable lock, then updates it after the lock is
        /// released, so its change notifications run without the lock. An instance with no cached
        /// service is only logged.
        /// </summary>
        private void OnServiceInstanceParameterChanged(ServiceInstance serviceInstance, string parameterName, string oldValue, string newValue)
        {
            BonjourService service = null;
            _servicesReaderWriterLockSlim.EnterUpgradeableReadLock();
            try
            {
                if(_services.ContainsKey(serviceInstance.Type))
                {
                    _services[serviceInstance.Type].TryGetValue(serviceInstance.Name, out service);
                }
            }
            finally
            {
                _servicesReaderWriterLockSlim.ExitUpgradeableReadLock();
            }
            if(service != null)
            {
                service.UpdateParameterAndNotifyChanges(parameterName, oldValue, newValue);
            }
            _logger.Debug($"[{serviceInstance.FullName}] Changing Parameter {parameterName} {oldValue} => {newValue}");
        }

        /// <summary>
        /// Follows the parameter handler's pattern: the cached service, if there is one, receives
        /// the instance's current endpoint list.
        /// </summary>
        private void OnServiceInstanceEndPointsChanged(ServiceInstance serviceInstance)
        {
            BonjourService service = null;
            _servicesReaderWriterLockSlim.EnterUpgradeableReadLock();
            try
            {
                if(_services.ContainsKey(serviceInstance.Type))
                {
                    _services[serviceInstance.Type].TryGetValue(serviceInstance.Name, out service);
                }
            }
            finally
            {
                _servicesReaderWriterLockSlim.ExitUpgradeableReadLock();
            }
            if (service != null)
            {
                service.UpdateEndpointsAndNotifyChanges(serviceInstance.EndPoints);
            }
            _logger.Debug("Changing IP endpoints for " + serviceInstance.FullName);
        }
    }
}
