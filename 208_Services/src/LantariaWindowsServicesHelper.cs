using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Threading;

/// <summary>
/// Singleton that polls the operating-system service list every 10 seconds and raises a
/// status-changed event for services whose names start with a subscribed prefix.
/// </summary>
internal sealed class LantariaWindowsServicesHelper
{
    private readonly CancellationTokenSource _cancellationTokenSource;

    private event EventHandler<LantariaWindowsServicesHelper, EventArgs<ServiceController>> _lantariaWindowsServiceStatusChanged;

    /// <summary>
    /// Reference count per prefix; a prefix is watched while its count is above zero, so each
    /// subscribe must be matched by one unsubscribe.
    /// </summary>
    private readonly Dictionary<string, int> _servicePrefixesToMonitor = new Dictionary<string, int>();

    /// <summary>
    /// Last seen status per service name, used to detect transitions between polls.
    /// </summary>
    private readonly Dictionary<string, ServiceControllerStatus> _serviceStatusMap =
        new Dictionary<string, ServiceControllerStatus>();

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LantariaWindowsServicesHelper));

    #region Instance Management

    public static LantariaWindowsServicesHelper Instance { get; } = new LantariaWindowsServicesHelper();

    private LantariaWindowsServicesHelper()
    {
        // The thread starts before the token source is assigned; the loop reads
        // _cancellationTokenSource, so the assignment on the next line must stay ahead of Start.
        var monitoredThread = new MonitoredThread(ServiceMonitorThread, nameof(ServiceMonitorThread), true);
        _cancellationTokenSource = new CancellationTokenSource();
        monitoredThread.Thread.Start();
    }

    ~LantariaWindowsServicesHelper()
    {
        try
        {
            _cancellationTokenSource.Cancel();
        }
        catch (Exception)
        {
        }
    }

    #endregion

    public void SubscribeToWatchService(string serviceNamePrefix,
        EventHandler<LantariaWindowsServicesHelper, EventArgs<ServiceController>> lantariaWindowsServiceStatusChangedHandler)
    {
        lock (_servicePrefixesToMonitor)
        {
            if (!_servicePrefixesToMonitor.ContainsKey(serviceNamePrefix))
                _servicePrefixesToMonitor.Add(serviceNamePrefix, 0);
            // A second subscribe with the same prefix raises the count to 2 and also adds the
            // handler a second time, so it is invoked twice per change.
            _servicePrefixesToMonitor[serviceNamePrefix]++;
            _lantariaWindowsServiceStatusChanged += lantariaWindowsServiceStatusChangedHandler;
        }
    }

    public void UnsubscribeToWatchService(string serviceNamePrefix,
        EventHandler<LantariaWindowsServicesHelper, EventArgs<ServiceController>> lantariaWindowsServiceStatusChangedHandler)
    {
        lock (_servicePrefixesToMonitor)
        {
            if (_servicePrefixesToMonitor.ContainsKey(serviceNamePrefix))
            {
                _servicePrefixesToMonitor[serviceNamePrefix]--;
                _lantariaWindowsServiceStatusChanged -= lantariaWindowsServiceStatusChangedHandler;
                // Counts may reach zero or below; either way the prefix stops being watched.
                if (_servicePrefixesToMonitor[serviceNamePrefix] <= 0)
                    _servicePrefixesToMonitor.Remove(serviceNamePrefix);
            }
        }
    }

    private void ServiceMonitorThread()
    {
        try
        {
            while (!_cancellationTokenSource.IsCancellationRequested)
            {
                try
                {
                    // The polling loop reads the prefix dictionary without taking the lock that
                    // subscribe and unsubscribe hold.
                    if (_servicePrefixesToMonitor.Count > 0)
                        foreach (var service in ServiceController.GetServices().Where(s =>
                                     _servicePrefixesToMonitor.Keys.Any(p => s.ServiceName.StartsWith(p))))
                            lock (_serviceStatusMap)
                            {
                                // The first sighting of a service only records its status; no
                                // event is raised until a later poll sees a different status.
                                if (_serviceStatusMap.ContainsKey(service.ServiceName))
                                {
                                    if (_serviceStatusMap[service.ServiceName] != service.Status)
                                    {
                                        // Handlers run on the monitor thread while
                                        // _serviceStatusMap is locked, so a slow handler delays
                                        // the rest of the poll.
                                        _lantariaWindowsServiceStatusChanged?.Invoke(this, new EventArgs<ServiceController>(service));
                                        _serviceStatusMap[service.ServiceName] = service.Status;
                                    }
                                }
                                else
                                {
                                    _serviceStatusMap.Add(service.ServiceName, service.Status);
                                }
                            }
                }
                catch (Exception ex)
                {
                    // Any failure in one poll is logged and the loop continues, so a transient
                    // error never stops monitoring.
                    _logger.Debug(ex);
                }

                // Waits 10 seconds between polls, failed ones too, or returns at once if
                // cancellation is signalled.
                _cancellationTokenSource.Token.WaitHandle.WaitOne(TimeSpan.FromSeconds(10));
            }
        }
        finally
        {
            // Runs only after cancellation ends the loop; the helper then watches nothing and its
            // token source is gone.
            _serviceStatusMap.Clear();
            _servicePrefixesToMonitor.Clear();
            _cancellationTokenSource.Dispose();
        }
    }
}
