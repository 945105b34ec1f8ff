/*
 * Manages a client's link to one server: it builds gRPC service proxies on a shared
 * ServiceConnection, tracks them and runs a heartbeat on the main service proxy to drive
 * ConnectionStatus. The main service (type T) must be obtained first through GetService;
 * InitializeConnection then sends a first Hello and starts the monitoring loop, and only after
 * that may other services be requested. The loop calls Hello every two seconds, or sooner when
 * pulsed by a proxy status change; on failure it switches to Recovering, notifies all proxies and
 * retries until Hello succeeds. Endpoint or certificate changes replace the ServiceConnection and
 * push it to every live proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Communication.Client
{
    public class ClientConnection<T> : IDisposable
        where T : class, IMainService
    {
        /// <summary>
        /// Every proxy handed out by GetService until it is released or cleared; all reads and
        /// writes happen under a lock on the list itself.
        /// </summary>
        private readonly List<IServiceProxy> _generatedProxies = new();
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ClientConnection<T>));
        private const int MS_BETWEEN_HELLO = 2000;
        /// <summary>
        /// Wait/pulse object: the monitoring and recovery loops sleep on it and
        /// OnServiceProxyStatusChanged wakes them early.
        /// </summary>
        private readonly object _syncLock = new();
        private IPAddress _hostIPAddress;
        private ushort _hostPort;
        private string _hostCertificateCn;
        private ServiceConnection _serviceConnection;
        private IMainService _mainService;
        /// <summary>
        /// The monitoring loops run only until the token they were started with is cancelled.
        /// ClearServices cancels it and sets it to null.
        /// </summary>
        private CancellationTokenSource _connectionMonitoringCancellationTokenSource;

        public event EventHandler<EventArgs<ConnectionStatus, ConnectionStatus> > ConnectionStatusChanged;

        private ConnectionStatus _connectionStatus;

        public ConnectionStatus ConnectionStatus
        {
            get => _connectionStatus;
            private set
            {
                // Only a real change raises ConnectionStatusChanged, passing the old then the new
                // status; repeated Connected results from the heartbeat raise nothing.
                if (_connectionStatus == value)
                {
                    return;
                }

                var oldConnectionStatus = _connectionStatus;
                _connectionStatus = value;
                ConnectionStatusChanged?.Invoke(this, new EventArgs<ConnectionStatus, ConnectionStatus>(oldConnectionStatus, ConnectionStatus));
            }
        }

        public ClientConnection(IPAddress hostIPAddress, ushort hostPort, string hostCertificateCn)
        {
            _hostIPAddress = hostIPAddress;
            _hostPort = hostPort;
            _hostCertificateCn = hostCertificateCn;
            // Building a ServiceConnection opens no channel; it only stores the endpoint and
            // certificate name.
            _serviceConnection = new ServiceConnection(hostIPAddress, hostPort, hostCertificateCn);
        }

        private bool _initialized;
        /// <summary>
        /// Requires the main service proxy from GetService. A failing first Hello does not throw;
        /// it leaves the status Recovering, and the monitoring loop then detects the failure and
        /// retries.
        /// </summary>
        public void InitializeConnection()
        {
            if (_mainService == null)
            {
                throw new NullReferenceException("_clientService is null");
            }

            try
            {
                _mainService.Hello();
                ConnectionStatus = ConnectionStatus.Connected;
            }
            catch (Exception)
            {
                ConnectionStatus = ConnectionStatus.Recovering;
            }

            // Reuses the token source GetService created, so ClearServices cancels the monitoring
            // loop and the proxies with one token.
            _connectionMonitoringCancellationTokenSource ??= new CancellationTokenSource();
            var cancellationToken = _connectionMonitoringCancellationTokenSource.Token;
            MonitoredTask.ExecuteTask(() => RunConnectionMonitoring(cancellationToken), cancellationToken, "ConnectionService heartbeat assurance");
            _initialized = true;
        }

        /// <summary>
        /// Required order, for example: GetService&lt;T&gt;() registers the main service,
        /// InitializeConnection() sets the initialized flag, and then GetService&lt;TOther&gt;()
        /// succeeds; calling GetService&lt;TOther&gt;() first throws InvalidOperationException.
        /// </summary>
        public TV GetService<TV>()
            where TV : class, IService
        {
            _connectionMonitoringCancellationTokenSource ??= new CancellationTokenSource();
            var generatedServiceProxy = ServiceProxyFactory.Instance.BuildServiceProxy<TV>(_serviceConnection, _connectionMonitoringCancellationTokenSource.Token);

            lock (_generatedProxies)
            {
                _generatedProxies.Add(generatedServiceProxy);
            }

            generatedServiceProxy.ConnectionStatusChanged += OnServiceProxyStatusChanged;
            // Pulsing once wakes the monitoring loop so a Hello follows without waiting out the
            // two-second interval.
            OnServiceProxyStatusChanged(this, EventArgs.Empty);

            if ((object)generatedServiceProxy is T mainService)
            {
                // A second proxy of the main type throws here until ClearServices resets the
                // registered main service.
                RegisterMainService(mainService);
            }
            else
            {
                if (!_initialized)
                {
                    throw new InvalidOperationException("IMainService has to be registered first before any other communication interface!");
                }
            }

            return (TV)(object)generatedServiceProxy;
        }

        public void HandleEndPointChange(IPEndPoint endPoint)
        {
            _hostIPAddress = endPoint.Address;
            // The port is narrowed to ushort, so only values from 0 to 65535 keep their meaning.
            _hostPort = (ushort)endPoint.Port;
            _logger.Information($"EndPoint has been changed {endPoint.Address}:{endPoint.Port}");
            HandleServiceConnectionChanged();
        }

        public void HandleServerCertificateCaChanged(string serverCertificateCa)
        {
            _hostCertificateCn = serverCertificateCa;
            HandleServiceConnectionChanged();
        }


        public void ReleaseService(IService service)
        {
            lock (_generatedProxies)
            {
                // Matching uses Equals, so a service that was never handed out or was already
                // released is ignored.
                var proxyToRemove = _generatedProxies.FirstOrDefault(p => p.Equals(service));
                if (proxyToRemove != null)
                {
                    _generatedProxies.Remove(proxyToRemove);
                    proxyToRemove.ConnectionStatusChanged -= OnServiceProxyStatusChanged;
                    proxyToRemove.Dispose();
                }
            }
        }

        public void ClearServices()
        {
            lock (_generatedProxies)
            {
                // Cancelling stops the heartbeat and recovery loops, and the pulse wakes a waiting
                // one at once. A later GetService creates a new token source.
                _connectionMonitoringCancellationTokenSource?.Cancel();
                OnServiceProxyStatusChanged(this, EventArgs.Empty);

                foreach (var generatedProxy in _generatedProxies)
                {
                    generatedProxy.ConnectionStatusChanged -= OnServiceProxyStatusChanged;
                    generatedProxy.Dispose();
                }

                _generatedProxies.Clear();
                _connectionMonitoringCancellationTokenSource = null;
                // The main service proxy is disposed above, so a main service can be registered
                // again after ClearServices.
                _mainService = null;
            }
        }

        public void Dispose()
        {
            ClearServices();
            // Set after ClearServices so subscribers see Disconnected once the proxies are gone;
            // the event fires only if the status was different.
            ConnectionStatus = ConnectionStatus.Disconnected;
            GC.SuppressFinalize(this);
        }

        private void RegisterMainService(IMainService mainService)
        {
            if (_mainService != null)
            {
                throw new InvalidOperationException("Clientconnection has already a callback service registered");
            }

            _mainService = mainService;

        }

        /// <summary>
        /// Holding the list lock keeps proxies from being added or removed while each one is
        /// switched to the new connection in parallel.
        /// </summary>
        private void HandleServiceConnectionChanged()
        {
            lock (_generatedProxies)
            {
                _serviceConnection = new ServiceConnection(_hostIPAddress, _hostPort, _hostCertificateCn);
                Parallel.ForEach(_generatedProxies, p => p.HandleConnectionInfoChange(_serviceConnection));
            }
        }

        /// <summary>
        /// Runs on the monitored task until its token is cancelled. Each pass waits up to
        /// MS_BETWEEN_HELLO ms or until pulsed, then calls Hello; any exception in the pass enters
        /// recovery.
        /// </summary>
        private void RunConnectionMonitoring(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    lock (_syncLock)
                    {
                        Monitor.Wait(_syncLock, MS_BETWEEN_HELLO);
                    }

                    if (cancellationToken.IsCancellationRequested)
                    {
                        // Returns to the loop test, which now ends the loop.
                        continue;
                    }
                    _mainService.Hello();
                    ConnectionStatus = ConnectionStatus.Connected;
                }
                catch (Exception e)
                {
                    _logger.Error(e, "Exception in connection monitoring.");
                    try
                    {
                        _logger.Information("Server connection lost.Trying to recover...");
                        // The status event fires synchronously before the proxies are told of the
                        // loss, so status listeners react first.
                        ConnectionStatus = ConnectionStatus.Recovering;
                        InformServiceConnectionHasBeenLost();
                        // Blocks until a Hello succeeds or the token is cancelled.
                        RunConnectionRecovering(cancellationToken);
                        _logger.Information("Server connection recovered.");
                        InformServicesConnectionHasBeenRecovered();
                        // Connected is restored only while the loop is still meant to run; after
                        // cancellation the status is left as it is.
                        if (!cancellationToken.IsCancellationRequested)
                        {
                            ConnectionStatus = ConnectionStatus.Connected;
                            _logger.Information("Server connection restored !");
                        }
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception, "Exception during connection recovery");
                    }
                }
            }
        }

        /// <summary>
        /// Tries Hello at once, then every MS_BETWEEN_HELLO ms or earlier when pulsed, swallowing
        /// failures, until one succeeds or the token is cancelled.
        /// </summary>
        private void RunConnectionRecovering(CancellationToken cancellationToken)
        {
            while (!cancellationToken.IsCancellationRequested)
            {
                try
                {
                    _mainService.Hello();
                    break;
                }
                catch (Exception)
                {
                    // ignore
                }

                lock (_syncLock)
                {
                    Monitor.Wait(_syncLock, MS_BETWEEN_HELLO);
                }
            }
        }

        private void InformServicesConnectionHasBeenRecovered()
        {
            lock (_generatedProxies)
            {
                Parallel.ForEach(_generatedProxies, p => p.NotifyConnectionRecovered());
            }
        }

        private void InformServiceConnectionHasBeenLost()
        {
            lock (_generatedProxies)
            {
                Parallel.ForEach(_generatedProxies, p => p.NotifyConnectionLost());
            }
        }



        /// <summary>
        /// Monitor.Pulse wakes at most one waiting loop; with none waiting the pulse is lost and
        /// the next wait runs its full timeout.
        /// </summary>
        private void OnServiceProxyStatusChanged(object sender, EventArgs e)
        {
            lock (_syncLock)
            {
                Monitor.Pulse(_syncLock);
            }
        }
    }
}
