/*
 * Polls the installed Windows services every ten seconds on a background thread and raises an
 * event when a service whose name starts with a subscribed prefix changes status. Callers register
 * a prefix with a handler, and prefixes are counted so several subscribers can share one. The
 * watcher thread keeps the last seen status per service name and compares each poll against it.
 * The single instance starts polling the first time Instance is read.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Threading;

internal sealed class WindowsServiceMonitor
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("SystemMonitor");
    private static volatile WindowsServiceMonitor m_instance;
    private readonly MonitoredThread m_serviceWatcherThread;
    public static WindowsServiceMonitor Instance
    {
        get
        {
            // The instance, and with it the watcher thread, is created lazily on first access.
            return m_instance ?? (m_instance = new WindowsServiceMonitor());
        }
    }
    /// <summary>
    /// Maps each prefix to its number of active subscriptions; only prefixes present here are
    /// matched during a poll.
    /// </summary>
    private readonly Dictionary<string, int> m_servicePrefixesToMonitor = new Dictionary<string, int>();
    /// <summary>
    /// Last observed status keyed by full service name, shared across polls so changes can be
    /// detected.
    /// </summary>
    private readonly Dictionary<string, ServiceControllerStatus> m_serviceStatusMap = new Dictionary<string, ServiceControllerStatus>();
    private event EventHandler<WindowsServiceMonitor, EventArgs<ServiceController>> m_lantariaWindowsServiceStatusChanged;

    private WindowsServiceMonitor()
    {
        // Starting the thread here means polling begins as soon as the instance exists.
        m_serviceWatcherThread = new MonitoredThread(ServiceMonitorThread, "WindowsServiceWatcher", true);
        m_serviceWatcherThread.Thread.Start();
    }

    ~WindowsServiceMonitor()
    {
        try
        {
            if (m_serviceWatcherThread != null)
            {
                m_serviceWatcherThread.Thread.Stop();
            }
            m_serviceStatusMap.Clear();
            m_servicePrefixesToMonitor.Clear();
        }
        catch (Exception)
        {
        }
    }

    public void SubscribeToWatchService(string serviceNamePrefix, EventHandler<WindowsServiceMonitor, EventArgs<ServiceController>> lantariaWindowsServiceStatusChangedHandler)
    {
        lock (m_servicePrefixesToMonitor)
        {
            if (!m_servicePrefixesToMonitor.ContainsKey(serviceNamePrefix))
            {
                m_servicePrefixesToMonitor.Add(serviceNamePrefix, 0);
            }
            // Example: subscribing twice with the same prefix gives a count of 2, so one
            // unsubscribe leaves it watched.
            m_servicePrefixesToMonitor[serviceNamePrefix]++;
            m_lantariaWindowsServiceStatusChanged += lantariaWindowsServiceStatusChangedHandler;
        }
    }

    public void UnsubscribeToWatchService(string serviceNamePrefix, EventHandler<WindowsServiceMonitor, EventArgs<ServiceController>> lantariaWindowsServiceStatusChangedHandler)
    {
        lock (m_servicePrefixesToMonitor)
        {
            if (m_servicePrefixesToMonitor.ContainsKey(serviceNamePrefix))
            {
                m_servicePrefixesToMonitor[serviceNamePrefix]--;
                // The handler is removed on every unsubscribe, matching the one addition per
                // subscribe.
                m_lantariaWindowsServiceStatusChanged -= lantariaWindowsServiceStatusChangedHandler;
                if (m_servicePrefixesToMonitor[serviceNamePrefix] <= 0)
                {
                    // Once the count reaches zero the prefix is dropped and its services are no
                    // longer matched.
                    m_servicePrefixesToMonitor.Remove(serviceNamePrefix);
                }
            }
        }
    }

    private void ServiceMonitorThread()
    {
        while (true)
        {
            try
            {
                // With no prefixes registered the service list is not queried, but the loop still
                // sleeps.
                if (m_servicePrefixesToMonitor.Count > 0)
                {
                    // A service matches if any registered prefix begins its name.
                    var list = ServiceController.GetServices().Where(s => m_servicePrefixesToMonitor.Keys.Any(p => s.ServiceName.StartsWith(p)));
                    foreach (ServiceController l_service in list)
                    {
                        lock (m_serviceStatusMap)
                        {
                            if (m_serviceStatusMap.ContainsKey(l_service.ServiceName))
                            {
                                if (m_serviceStatusMap[l_service.ServiceName] != l_service.Status)
                                {
                                    if (m_lantariaWindowsServiceStatusChanged != null)
                                    {
                                        // Handlers receive the current controller, so they see the
                                        // new status before the map is updated.
                                        m_lantariaWindowsServiceStatusChanged(this, new EventArgs<ServiceController>(l_service));
                                    }
                                    // Storing the new status keeps the same change from being
                                    // reported on the next poll.
                                    m_serviceStatusMap[l_service.ServiceName] = l_service.Status;
                                }
                            }
                            else
                            {
                                // A first sighting only records a baseline, so services found at
                                // subscription time raise no event.
                                m_serviceStatusMap.Add(l_service.ServiceName, l_service.Status);
                            }
                        }
                    }
                }
                Thread.Sleep(TimeSpan.FromSeconds(10));
            }
            catch (Exception exception)
            {
                // Errors are logged at debug level and the loop keeps running.
                _logger.Debug(exception);
            }
        }
    }
}
