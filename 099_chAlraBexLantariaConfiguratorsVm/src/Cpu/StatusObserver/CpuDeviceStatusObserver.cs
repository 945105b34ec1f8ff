/*
 * Reports whether a CPU device can be reached by polling it on a background thread through a CPU
 * device connector. StartNotifications starts one worker thread under _workerLock. ThreadWorker
 * tries to resolve the device every five seconds, stores the result in _isDeviceResolved and
 * raises HandleDeviceStatesUpdated. GetDeviceStates turns that flag into a communication status.
 * StopNotifications runs on a monitored task: it cancels the wait, clears _started, joins the
 * thread and disposes the cancellation source.
 */
using System;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configurators.Common.StatusObserver;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.DeviceStatusService;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Cpu.StatusObserver
{
    public class CpuDeviceStatusObserver : Common.StatusObserver.DeviceStatusObserver
    {
        #region Constants

        /// <summary>
        /// Pause between resolve attempts; the worker's cancellation wait uses this as its timeout.
        /// </summary>
        private static readonly TimeSpan _connectionRetryInterval = TimeSpan.FromSeconds(5);

        #endregion

        #region Static Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger("Device");

        #endregion

        #region Fields

        private readonly CpuDeviceConnector _deviceConnector;
        /// <summary>
        /// Makes the start check and the stop check of _started run one at a time.
        /// </summary>
        private readonly object _workerLock = new object();

        private CancellationTokenSource _workerCancellationTokenSource;
        private MonitoredThread _observerThread;

        private bool _started;
        /// <summary>
        /// Written only by the worker thread and read by GetDeviceStates; it starts false, so the
        /// device counts as unreachable until the first resolve succeeds.
        /// </summary>
        private bool _isDeviceResolved;

        #endregion

        #region Constructors

        public CpuDeviceStatusObserver(IXnpDevice device)
            : base(device)
        {
            // Throws from the constructor when no connector factory is registered for the device;
            // the cast below throws if the factory creates a connector of another type.
            if(!DeviceConnectorFactoryManager.TryGetFactory(Device, out var deviceConnectorFactory))
            {
                throw new NotSupportedException(Localization.Clients.Configurators.Wizard.SystemActivation.Error_UnsupportedDevice);
            }

            _deviceConnector = (CpuDeviceConnector)deviceConnectorFactory.CreateDeviceConnector();
        }

        #endregion

        #region Methods

        protected override IDeviceStates GetDeviceStates()
        {
            if(!_isDeviceResolved)
            {
                // The second status value is always Unknown; only the first changes with the
                // resolve result.
                return new CpuDeviceStates(DeviceOperationStatus.CommunicationLost, DeviceOperationStatus.Unknown);
            }

            return new CpuDeviceStates(DeviceOperationStatus.Ok, DeviceOperationStatus.Unknown);
        }

        protected override IDeviceStates GetInactiveDeviceStates()
        {
            return new CpuDeviceStates(DeviceOperationStatus.Unknown, DeviceOperationStatus.Unknown);
        }

        protected override void StartNotifications()
        {
            lock(_workerLock)
            {
                _logger.Information("Starting device status observer of CPU " + Device.SerialNumber);

                // A second start without a stop in between throws, so two workers never run at
                // once.
                if(_started)
                {
                    throw new InvalidOperationException("Device status observer of CPU " + Device.SerialNumber + " is already started.");
                }

                _started = true;
                // Each start creates a new source because stopping disposes the previous one.
                _workerCancellationTokenSource = new CancellationTokenSource();
                _observerThread = new MonitoredThread(ThreadWorker, "CpuDeviceStatusObserver", true);
                _observerThread.Thread.Start();
            }
        }

        protected override void StopNotifications()
        {
            MonitoredTask.ExecuteTask(() =>
                                       {
                                           // Takes a local copy so that exactly this source is
                                           // cancelled, disposed and cleared, even if a restart
                                           // replaces the field meanwhile.
                                           var workerCancellationTokenSource = _workerCancellationTokenSource;

                                           try
                                           {
                                               // Cancelling first wakes the worker from its
                                               // five-second wait, so the join below does not have
                                               // to wait out the interval.
                                               workerCancellationTokenSource?.Cancel();

                                               lock(_workerLock)
                                               {
                                                   if(_started)
                                                   {
                                                       _started = false;

                                                       // Waits at most 30 seconds for the worker to finish;
                                                       // a timeout is only logged, and _started stays
                                                       // false.
                                                       if(!_observerThread.Thread.Join(TimeSpan.FromSeconds(30)))
                                                       {
                                                           _logger.Error("Cannot stop device status observer of CPU " + Device.SerialNumber);
                                                       }
                                                   }
                                               }
                                           }
                                           finally
                                           {
                                               workerCancellationTokenSource?.Dispose();
                                               // Clears the field only while it still holds this
                                               // source, so a source created by a later start is
                                               // kept.
                                               Interlocked.CompareExchange(ref _workerCancellationTokenSource, null, workerCancellationTokenSource);
                                           }
                                       }, "StopCpuObserverTask");
        }

        private void ThreadWorker()
        {
            // Polls until a stop clears _started. It also returns early when the cancellation wait
            // below is signalled.
            while(_started)
            {
                var isDeviceResolved = _deviceConnector.TryResolveDevice(Device);

                // Only a change of result updates the flag, and only the change to resolved is
                // logged.
                if(isDeviceResolved != _isDeviceResolved)
                {
                    _isDeviceResolved = isDeviceResolved;

                    if(_isDeviceResolved)
                    {
                        _logger.Information("Device status observer has connected to the device " + Device.SerialNumber + ".");
                    }
                }

                if(!_isDeviceResolved)
                {
                    // Logged on every failed attempt, not just on the change.
                    _logger.Warning($"<Device> Device with serial number {Device.SerialNumber} could not be resolved: connection will be retried in {_connectionRetryInterval.TotalSeconds} seconds...");
                }

                HandleDeviceStatesUpdated();

                // Reads the field into a local because a stop can set it to null; when it is null,
                // no wait happens before _started is checked again.
                var workerCancellationTokenSource = _workerCancellationTokenSource;

                if(workerCancellationTokenSource != null)
                {
                    var workerCancellationToken = workerCancellationTokenSource.Token;

                    // WaitOne returns true when cancellation is signalled and false after the full
                    // interval passes, in which case polling goes on.
                    if(workerCancellationToken.WaitHandle.WaitOne(_connectionRetryInterval))
                    {
                        return;
                    }
                }
            }

            // Runs only when the loop ends because _started was seen as false, not on the
            // cancellation return.
            _isDeviceResolved = false;
        }

        #endregion
    }
}
