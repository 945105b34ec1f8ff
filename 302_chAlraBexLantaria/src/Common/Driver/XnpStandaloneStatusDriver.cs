namespace ch.AlraBex.Lantaria.Common.Driver;

using System;
using System.Threading;

using Lantaria.Configuration.Utils.Discovery;

using Common.Configuration.Hardware;

using Threading;

using Xnp;
using Xnp.DeviceDriver;

/// <summary>
/// Driver for System Monitoring.
/// </summary>
public abstract class XnpStandaloneStatusDriver : IDisposable
{
    /// <summary>
    /// Delay between a failed discovery or connection and the next attempt; cancellation interrupts
    /// the wait.
    /// </summary>
    private static readonly TimeSpan _connectionRetryInterval = TimeSpan.FromSeconds(5);
    private static readonly Logger _logger = LoggerProvider.GetLogger("XnpStandaloneStatusDriver");

    /// <summary>
    /// The token that will cancel the long running task when requested.
    /// </summary>
    private CancellationTokenSource _workerCancellationTokenSource;

    /// <summary>
    /// The rate at which <see cref="ReadStatus"/> is executed.
    /// </summary>
    private readonly TimeSpan _updateRate;

    /// <summary>
    /// Used for synchronization.
    /// </summary>
    private readonly object _workerLock = new();

    /// <summary>
    /// A thread that requests the current status from the device at a regular interval (specified by <see cref="_updateRate"/>).
    /// </summary>
    private MonitoredThread _driverThread;

    /// <summary>
    /// True if this driver has been started; otherwise false. Access is synchronized by <see cref="_workerLock"/>.
    /// </summary>
    private bool _started;


    /// <summary>
    /// Raised when device status is received.
    /// </summary>
    public event EventHandler<XnpStandaloneStatusDriver, EventArgs<IDeviceStatus>> StatesReceived;
    
    /// <summary>
    /// Created once in the constructor and kept for the driver's lifetime; Start and Stop only
    /// connect and disconnect it.
    /// </summary>
    public XnpSocketConnection DeviceConnection { get; }

    /// <summary>
    /// Initializes a new instance of <see cref="XnpStandaloneStatusDriver"/>.
    /// </summary>
    /// <param name="device">Device associated with the driver.</param>
    /// <param name="updateRate">The rate at which <see cref="ReadStatus"/> is executed.</param>
    /// <param name="driverName">The name of the driver.</param>
    /// <param name="dataTimestampSetterBufferLength">The amount of historicaldata the <see cref="DataTimestampSetter"/> keeps track of in order to match timestamps to measurements.</param>
    /// <param name="serviceType">The service type.</param>
    /// <param name="servicePortNumber">The port number of the used service.</param>
    protected XnpStandaloneStatusDriver(IXnpDevice device, TimeSpan updateRate, string driverName, TimeSpan dataTimestampSetterBufferLength, NetworkNodeServiceType serviceType, int servicePortNumber, IXnpMessageFactory messageFactory)
    {
        _updateRate = updateRate;
        // The connection takes the port, message factory and service type from the derived driver,
        // so each subclass talks to its own service.
        DeviceConnection = new(servicePortNumber, messageFactory, device, XnpDeviceDriverHelper.GetDriverConnectionConfiguration(device), dataTimestampSetterBufferLength, serviceType, driverName);
        DeviceConnection.DeviceDiscoveringFailed += OnDeviceConnectionDeviceDiscoveringFailed;
    }

    /// <summary>
    /// Starts this driver. A new thread requesting the device status in regular intervals will be started.
    /// </summary>
    /// <exception cref="InvalidOperationException">Driver is already started.</exception>
    public void Start()
    {
        lock (_workerLock)
        {
            // Logged before the check, so a second Start call is still logged before it throws.
            _logger.Information("Starting Control Driver: " + DeviceConnection.Name + " (" + DeviceConnection.XnpDevice.SerialNumber + ")");
            if (_started)
            {
                throw new InvalidOperationException(DeviceConnection.Name + " for device with serial number " + DeviceConnection.XnpDevice.SerialNumber + " has already been started.");
            }
            // Set under the lock before the thread starts, because the worker loops only while
            // this flag is true.
            _started = true;
            _workerCancellationTokenSource = new CancellationTokenSource();
            _driverThread = new MonitoredThread(ThreadWorker, DeviceConnection.Name + " Thread", true);
            _driverThread.Thread.Start();
        }
    }

    /// <summary>
    /// Stops this driver.
    /// </summary>
    public void Stop()
    {
        try
        {
            // Cancelled before taking the lock so that a worker blocked in discovery or in the
            // update wait wakes up and Join can succeed.
            _workerCancellationTokenSource?.Cancel();
            lock (_workerLock)
            {
                if (_started)
                {
                    try
                    {
                        _started = false;
                        // If the driver thread is currently blocked and the set of devices did
                        // not change, then the worker thread will terminate after a timeout.
                        // Otherwise (set of devices did change), the worker thread will terminate
                        // immediately when the driver is stopped while blocked.
                        if (!_driverThread.Thread.Join(TimeSpan.FromSeconds(60)))
                        {
                            _logger.Error(DeviceConnection.Name  + " Thread has not been terminated for device with serial number " + DeviceConnection.XnpDevice.SerialNumber);
                        }
                    }
                    finally
                    {
                        // Runs even if Join throws, so the connection is always released and
                        // subclasses always see the disconnect.
                        DeviceConnection.Disconnect();
                        HandleDeviceDisconnected();
                    }
                }
            }
        }
        finally
        {
            // Runs whether or not the driver was started, so calling Stop repeatedly is harmless;
            // the worker treats a null source as a discarded driver.
            _workerCancellationTokenSource?.Dispose();
            _workerCancellationTokenSource = null;
        }
    }

    /// <inheritdoc />
    public void Dispose()
    {
        // Unsubscribed first, so a discovery failure during shutdown does not raise StatesReceived
        // on a disposed driver.
        DeviceConnection.DeviceDiscoveringFailed -= OnDeviceConnectionDeviceDiscoveringFailed;
        Stop();
    }

    /// <summary>
    /// Reads the current status of the device.
    /// </summary>
    /// <returns>The current status of the device.</returns>
    protected abstract IDeviceStatus ReadStatus();

    /// <summary>
    /// Handles additional operations after the device is connected
    /// </summary>
    protected abstract void HandleDeviceConnected();

    /// <summary>
    /// Handles additional operations after the device is disconnected
    /// </summary>
    protected abstract void HandleDeviceDisconnected();

    private void ThreadWorker()
    {
        // Outer loop: each pass discovers and connects, polls until failure, then disconnects and
        // retries.
        while (_started)
        {
            try
            {
                // try to discover device
                DeviceConnection.DiscoverAndConnect(_workerCancellationTokenSource.Token);
                _logger.Information(DeviceConnection.Name + " discovered device with serial number " + DeviceConnection.XnpDevice.SerialNumber + ".");

                HandleDeviceConnected();
                while (_started)
                {
                    // Subscribers receive a new status every update period; ReadStatus exceptions
                    // drop to the catch and trigger a reconnect.
                    StatesReceived?.Invoke(this, new(ReadStatus()));

                    // if _workerCancellationTokenSource become null means XnpSocketConnection is being disposed
                    if (_workerCancellationTokenSource?.Token.WaitHandle.WaitOne(_updateRate) == true)
                    {
                        // Cancellation during the wait ends the worker; the finally block still
                        // disconnects and publishes a null status.
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // A null source means Stop has already disposed it, so the worker exits without
                // waiting.
                if (_workerCancellationTokenSource == null)
                {
                    _logger.Error(DeviceConnection.Name + " has been discarded for device with serial number ." + DeviceConnection.XnpDevice.SerialNumber);
                    break;
                }

                // Cancellation that surfaces as an exception, for example from discovery, ends the
                // worker instead of retrying.
                if (_workerCancellationTokenSource.IsCancellationRequested)
                {
                    _logger.Warning(DeviceConnection.Name + " Status will also be cancelled for device with serial number " + DeviceConnection.XnpDevice.SerialNumber + " .Retry discovery in background.");
                    break;
                }

                _logger.Error(ex, $"{DeviceConnection.Name} Failed to discover {DeviceConnection.XnpDevice.SerialNumber}. Retry discovery in {_connectionRetryInterval.TotalSeconds} seconds. Exception: {ex.Message}");

                // wait before trying to discover device again, but allow subscribers to be able to stop driver thread
                if (_workerCancellationTokenSource.Token.WaitHandle.WaitOne(_connectionRetryInterval))
                {
                    // Returns immediately when Stop cancels during the retry delay instead of
                    // waiting the full interval.
                    break;
                }
            }
            finally
            {
                // Runs after every pass, including failed discovery, so subscribers always get a
                // null status when the device goes away.
                DeviceConnection.Disconnect();
                HandleDeviceDisconnected();
                // set default values when driver disconnects
                StatesReceived?.Invoke(this, new(null));
                _logger.Information(DeviceConnection.Name + " disconnected from device with serial number " + DeviceConnection.XnpDevice.SerialNumber + ".");
            }
        }
    }

    /// <summary>
    /// A failed discovery publishes a null status, the same signal used on disconnect.
    /// </summary>
    private void OnDeviceConnectionDeviceDiscoveringFailed(object sender, EventArgs e)
    {
        StatesReceived?.Invoke(this, new(null));
    }
}
