/*
 * Connects one configured device to an OPC UA server and turns its processing blocks and states
 * groups into server groups that hand acquired items to the base DeviceDriver. The constructor
 * builds one factory for each publishing interval of the polling blocks (Cymedor server
 * timestamp), one for each publishing interval of the subscription blocks (OPC UA source or server
 * timestamp), and at most one for all states groups. OnStart launches a worker thread running Run,
 * which connects a session, builds fresh groups from the factories and, while started, waits on a
 * monitor until the next polling group is due. On any error it disposes the groups, disconnects,
 * sleeps five seconds and tries again. OnStop clears Started and pulses the monitor so the worker
 * leaves its wait and exits, then joins it, while the groups deliver values through the
 * ProvideDataItems and ProvideStateItems callbacks.
 */
#region using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Connectivity;
using ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroupFactories;
using ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroups;
using ch.AlraBex.Lantaria.OpcUa.Utils;
using Calrito.Opc.Ua.Client;

#endregion using directives

namespace ch.AlraBex.Lantaria.OpcUa.Driver
{
    /// <summary>
    ///     OPC UA Device Driver class.
    /// </summary>
    public class OpcUaDeviceDriver : DeviceDriver
    {

        #region Constants

        /// <summary>
        /// Returned by Name and used as the prefix of every log message of this driver.
        /// </summary>
        internal const string NAME = "OPC UA Device Driver";

        #endregion Constants

        #region Fields

        private readonly IOpcUaDevice _opcUaDevice;

        /// <summary>
        /// Monitor object the worker waits on between polling reads; OnStop pulses it so a pending
        /// wait ends as soon as the driver stops.
        /// </summary>
        private readonly object _acquisitionWaitingLock = new();
        /// <summary>
        /// Pause before every connection attempt except the first; Run sleeps this long at the top
        /// of each retry, and a pulse from OnStop does not shorten it.
        /// </summary>
        private readonly TimeSpan _reconnectionWaitTime = TimeSpan.FromSeconds(5);
        /// <summary>
        /// Serializes OnStart, OnStop and OnDispose so Started and _workerThread change together.
        /// </summary>
        private readonly object _threadSynchronizationLock = new();

        /// <summary>
        /// Session of the worker thread: set by ConnectToOpcUaServer, disposed and reset to null by
        /// DisconnectOpcUaServer, and read by OnSessionStateChanged.
        /// </summary>
        private ClientSession _session;

        /// <summary>
        /// Filled once by the constructor and reused on every reconnection to build new groups
        /// bound to the new session.
        /// </summary>
        private readonly List<IOpcUaServerGroupFactory> _opcUaServerGroupFactories = new();
        /// <summary>
        /// Created once and shared by the worker sessions and by the probe sessions of
        /// CheckConnection.
        /// </summary>
        private readonly UaApplication _uaApplication;
        private Thread _workerThread;

        #endregion Fields

        #region Properties

        /// <summary>
        ///     Gets the name.
        /// </summary>
        public override string Name => NAME;

        /// <summary>
        ///     Gets true if driver is started.
        /// </summary>
        public override bool Started { get; protected set; }

        /// <summary>
        ///     Gets the default minimum update rate of the driver.
        /// </summary>
        public override TimeSpan DefaultMinimumUpdateRate => TimeSpan.Zero;

        /// <summary>
        ///     Gets or sets the minimum update rate.
        /// </summary>
        public override TimeSpan MinimumUpdateRate
        {
            get;
            protected set;
        } = TimeSpan.Zero;

        #endregion Properties

        #region Construction and Destruction

        /// <summary>
        ///     Initializes a new instance of the <see cref="OpcUaDeviceDriver" /> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="alarmEvaluatorFactoryService">The service that contains all alarm evaluator factories</param>
        public OpcUaDeviceDriver(IDevice device, string serverInstanceName, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
            : base(device, alarmEvaluatorFactoryService)
        {
            if (device is null)
            {
                throw new ArgumentNullException(nameof(device));
            }

            // Sets the static counter category that the counter instances at the end of this
            // constructor come from; a later driver construction replaces that category.
            PerformanceCounters.Initialize(serverInstanceName);

            // A device that does not implement IOpcUaDevice is rejected, so _opcUaDevice is never
            // null after construction.
            _opcUaDevice = device as IOpcUaDevice;
            if (_opcUaDevice is null)
            {
                throw new NotSupportedException("The device " + device.DeviceType.Name + " is not a OPC UA device.");
            }
            _uaApplication = OpcUaHelper.CreateOpcUaApplication();

            // Polling blocks must be active, use the Cymedor server timestamp and have at least
            // one active entity; blocks with equal PublishingInterval share one factory, e.g.
            // blocks at 1 s, 1 s and 5 s give two polling factories with periods 1 s and 5 s.
            IEnumerable<IGrouping<Duration, OpcUaProcessingBlock>> pollingProcessingBlocks =
                from p in _opcUaDevice.ProcessingBlocks.ActiveElements
                where p.IsActive && p.Timestamping == OpcUaTimestamping.CymedorServerTimestamp &&
                      p.Entities.Any(e => e.IsActive)
                group p by p.PublishingInterval;
            foreach (IGrouping<Duration, OpcUaProcessingBlock> grouping in pollingProcessingBlocks)
            {
                _opcUaServerGroupFactories.Add(new OpcUaPollingDataServerGroupFactory(_opcUaDevice,
                    grouping, grouping.Key.ToTimeSpan(), ProvideDataItems));
            }

            // Same filter for subscription blocks with OPC UA source or server timestamps; a block
            // with any other Timestamping value matches neither query and is ignored.
            IEnumerable<IGrouping<Duration, OpcUaProcessingBlock>> subscriptionProcessingBlocks =
                from p in _opcUaDevice.ProcessingBlocks.ActiveElements
                where p.IsActive && (p.Timestamping == OpcUaTimestamping.OpcUaSourceTimestamp ||
                               p.Timestamping == OpcUaTimestamping.OpcUaServerTimestamp) &&
                      p.Entities.Any(e => e.IsActive)
                group p by p.PublishingInterval;
            foreach (IGrouping<Duration, OpcUaProcessingBlock> grouping in subscriptionProcessingBlocks)
            {
                _opcUaServerGroupFactories.Add(new OpcUaSubscriptionDataServerGroupFactory(_opcUaDevice,
                    grouping, grouping.Key.ToTimeSpan(), ProvideDataItems));
            }

            // Only active states groups with at least one active state entity count, and all of
            // them go into a single factory.
            IEnumerable<OpcUaStatesGroup> activeStatesGroups =
                _opcUaDevice.StatesGroups.ActiveElements.Where(sg =>
                    sg.IsActive && sg.StateEntities.Any(e => e.IsActive));
            if (activeStatesGroups.Any())
            {
                _opcUaServerGroupFactories.Add(new OpcUaStatesServerGroupFactory(_opcUaDevice,
                    activeStatesGroups, ProvideStateItems));
            }

            // A configuration with no usable block or states group fails here, so the worker never
            // runs without groups.
            if (!_opcUaServerGroupFactories.Any())
            {
                throw new ArgumentException(
                    "At least one data block (OPC UA processing block or active states group) must be configured.");
            }
            // Instance names follow CounterInstanceNamePattern, i.e. the device name followed by "
            // - " and the server instance name.
            _dataItemAcquiredPerSecond = PerformanceCounters.CounterCreator.CreateCounterInstance(
                PerformanceCounters.DATA_ITEM_ACQUIRED_PER_SECOND,
                string.Format(PerformanceCounters.CounterInstanceNamePattern, device.Name));
            _stateItemAcquiredPerSecond = PerformanceCounters.CounterCreator.CreateCounterInstance(
                PerformanceCounters.STATE_ITEM_ACQUIRED_PER_SECOND,
                string.Format(PerformanceCounters.CounterInstanceNamePattern, device.Name));
        }

        #endregion Construction and Destruction

        #region Methods
        /// <summary>
        ///     Check connection to device
        /// </summary>
        public override bool CheckConnection()
        {
            // An already live connection is reported without opening a probe session.
            if (IsConnected)
            {
                return true;
            }

            // A separate probe session is used so the worker's _session and its event handler are
            // left untouched.
            ClientSession probeSession = null;
            try
            {
                probeSession = OpcUaHelper.CreateOpcUaSession(_uaApplication, _opcUaDevice);
                probeSession.Connect(false, true);
                return true;
            }
            catch
            {
                // Any failure while creating or connecting the probe session is reported as not
                // connected.
                return false;
            }
            finally
            {
                // Cleanup errors are swallowed and logged at debug level, because an exception
                // thrown from finally would replace the return value.
                try
                {
                    probeSession?.Disconnect(true);
                    probeSession?.Dispose();
                }
                catch (Exception exception)
                {
                    _logger.Debug(exception, "An error occurs during closing the OPC UA probe session");
                }
            }
        }

        /// <summary>
        /// Stored by OnStart and read by CreateOpcUaServerGroups to resolve entity controllers for
        /// each new set of groups.
        /// </summary>
        private IDataProviderEntityControllersProvider _dataProviderEntityControllersProvider;
        /// <summary>
        /// Counts data items delivered by ProvideDataItems.
        /// </summary>
        private readonly IPerformanceCounter _dataItemAcquiredPerSecond;
        /// <summary>
        /// Counts only Addition notifications delivered by ProvideStateItems.
        /// </summary>
        private readonly IPerformanceCounter _stateItemAcquiredPerSecond;

        /// <summary>
        ///     Called when driver is started.
        /// </summary>
        protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            // Stored before the worker starts, so Run can build groups with it.
            _dataProviderEntityControllersProvider = dataProviderEntityControllersProvider;
            lock (_threadSynchronizationLock)
            {
                // Starting twice throws instead of launching a second worker thread.
                if (Started)
                {
                    throw new InvalidOperationException(_opcUaDevice.OpcUaServerUrl +
                                                        " device driver has already been started.");
                }

                // Set before the thread starts because Run loops only while Started is true.
                Started = true;
                _workerThread = new Thread(Run)
                {
                    Name = "OPC UA device driver " + _opcUaDevice.OpcUaServerUrl + " worker thread"
                };
                _workerThread.Start();
            }
        }

        /// <summary>
        ///     Called when driver is stopped.
        /// </summary>
        protected override void OnStop()
        {
            lock (_threadSynchronizationLock)
            {
                if (!Started)
                {
                    throw new InvalidOperationException(_opcUaDevice.OpcUaServerUrl +
                                                        " device driver has already been stopped.");
                }

                // Cleared before the pulse so the woken worker sees false when it re-checks
                // Started.
                Started = false;
                // PulseAll requires holding the monitor; it wakes both the timed wait and the
                // untimed wait in Run.
                lock (_acquisitionWaitingLock)
                {
                    Monitor.PulseAll(_acquisitionWaitingLock);
                }

                // Blocks until Run returns, which includes disposing the groups and disconnecting
                // the session, and may include the rest of a reconnection sleep.
                _workerThread.Join();
            }
        }

        /// <summary>
        ///     Releases unmanaged and - optionally - managed resources
        /// </summary>
        protected override void OnDispose()
        {
            lock (_threadSynchronizationLock)
            {
                // Stop is skipped for a driver that is not running.
                if (Started)
                {
                    Stop();
                }
            }
        }

        /// <summary>
        /// Outer loop makes one connection attempt per iteration; the inner loop acquires data
        /// until Started is cleared or an exception ends the attempt.
        /// </summary>
        private void Run()
        {
            try
            {
                // The first attempt connects at once; every later attempt sleeps first.
                bool firstUpdateRun = true;
                while (Started)
                {
                    // Stays null when connecting fails, so the finally block has no groups to
                    // remove.
                    IEnumerable<IOpcUaServerGroup> opcUaServerGroups = null;
                    try
                    {
                        if (!firstUpdateRun)
                        {
                            Thread.Sleep(_reconnectionWaitTime);
                        }

                        firstUpdateRun = false;
                        ConnectToOpcUaServer();
                        opcUaServerGroups = CreateOpcUaServerGroups();

                        // Only polling groups are driven by this loop; after
                        // InitializeDataAcquisition the other groups get no further calls here.
                        List<OpcUaPollingDataServerGroup> pollingDataServerGroups =
                            opcUaServerGroups.OfType<OpcUaPollingDataServerGroup>().ToList();
                        while (Started)
                        {
                            // Check if there is at least one OPC UA polling group to read
                            if (pollingDataServerGroups.Any())
                            {
                                // The same now is used to choose the wait and to compute each read
                                // group's next update time.
                                DateTime now = LantariaEnvironment.Instance.Now;
                                // Shortest wait across the polling groups, e.g. groups due in 200
                                // ms and 800 ms give a wait of 200 ms.
                                TimeSpan timeToWaitUntilNextDataAcquisition = pollingDataServerGroups
                                    .Select(g => g.GetTimeUntilNextUpdate(now))
                                    .Min();
                                // A zero or negative wait means a group is already due, so it is
                                // read without waiting.
                                if (timeToWaitUntilNextDataAcquisition > TimeSpan.Zero)
                                {
                                    lock (_acquisitionWaitingLock)
                                    {
                                        // The wait ends on timeout or on the pulse from OnStop;
                                        // its result is ignored and Started is checked right
                                        // after.
                                        _ = Monitor.Wait(_acquisitionWaitingLock, timeToWaitUntilNextDataAcquisition);
                                    }

                                    if (!Started)
                                    {
                                        break;
                                    }
                                }

                                // Only groups whose last computed wait equals the chosen minimum
                                // are read: in the example only the 200 ms group, while groups
                                // with equal waits are read together.
                                foreach (OpcUaPollingDataServerGroup group in pollingDataServerGroups
                                             .Where(g => g.LastComputedTimeUntilNextUpdate ==
                                                         timeToWaitUntilNextDataAcquisition))
                                {
                                    group.CreateDataItemsWithLastValue();
                                    group.ComputeNextUpdateTime(now);
                                }
                            }
                            else
                            {
                                // Else wait until we have to stop
                                lock (_acquisitionWaitingLock)
                                {
                                    // Checked under the lock, because OnStop clears Started before
                                    // taking the lock to pulse, so a stop that happened before
                                    // this point is not missed.
                                    if (Started)
                                    {
                                        // Without polling groups there is nothing to schedule, so
                                        // the worker sleeps with no timeout until the stop pulse.
                                        Monitor.Wait(_acquisitionWaitingLock);
                                    }
                                }

                                if (!Started)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    catch (ApplicationException applicationException)
                    {
                        // Connection failures arrive here as ApplicationException whose message
                        // already names the device and the cause.
                        _logger.Error(applicationException, applicationException.Message);
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception, Name + " with device " + _opcUaDevice.OpcUaServerUrl +
                                                 " error during the acquisition.");
                    }
                    finally
                    {
                        // Runs after every attempt, including the final one on stop, so each
                        // reconnection starts with no old groups and no session.
                        RemoveOpcUaServerGroups(opcUaServerGroups);
                        DisconnectOpcUaServer();
                    }
                }
            }
            catch (Exception exception)
            {
                // Logs anything that escapes the retry loop; the worker thread then ends.
                _logger.Error(exception);
            }
        }

        /// <summary>
        /// Each group is disposed on its own, so one failing Dispose does not keep the others
        /// alive.
        /// </summary>
        private void RemoveOpcUaServerGroups(IEnumerable<IOpcUaServerGroup> opcUaServerGroups)
        {
            if (opcUaServerGroups is not null)
            {
                foreach (IOpcUaServerGroup opcUaServerGroup in opcUaServerGroups)
                {
                    try
                    {
                        opcUaServerGroup.Dispose();
                    }
                    catch (Exception exception)
                    {
                        _logger.Debug(exception, "An error occurs during removing a OPC UA server group {name}",
                            opcUaServerGroup.GroupName);
                    }
                }
            }
        }

        private void DisconnectOpcUaServer()
        {
            try
            {
                if (_session is not null)
                {
                    // The disconnect message is logged only for a session that is not already
                    // disconnected.
                    if (_session.CurrentState != State.Disconnected)
                    {
                        _logger.Information(Name + " with device " + _opcUaDevice.OpcUaServerUrl +
                                            " disconnecting from OPC UA server.");
                    }

                    // The handler is detached only after Disconnect, so any state change the
                    // disconnect raises still reaches OnSessionStateChanged.
                    _session.Disconnect(true);
                    _session.StateChanged -= OnSessionStateChanged;
                    _session.Dispose();
                    // Cleared so the next attempt and ConnectToOpcUaServer start from no session.
                    _session = null;
                }
            }
            catch (Exception exception)
            {
                // Errors are logged, not thrown, so Run's finally block completes and the retry
                // loop can continue.
                _logger.Error(exception,
                    $"{Name} with device {_opcUaDevice.OpcUaServerUrl} fails to execute disconnection command ({ExceptionHelper.ExceptionMessage(exception)})");
            }
        }

        /// <summary>
        /// Builds one group per factory for the current session and starts all of their
        /// acquisitions.
        /// </summary>
        private IEnumerable<IOpcUaServerGroup> CreateOpcUaServerGroups()
        {
            // ToArray runs each factory exactly once; a lazy Select would create new groups on
            // every enumeration, and the result is enumerated by the loop below, by Run's
            // filtering and by RemoveOpcUaServerGroups.
            IEnumerable<IOpcUaServerGroup> opcUaServerGroups
                = _opcUaServerGroupFactories.Select(factory => factory.CreateOpcUaGroup(_session, _dataProviderEntityControllersProvider.EntityControllerByEntityIdentifier)).ToArray();
            _logger.Information(Name + " with device " + _opcUaDevice.OpcUaServerUrl +
                                " created and configured OPC UA server items.");

            // A single reference time starts all groups, so their schedules share one origin.
            DateTime referenceDateTime = LantariaEnvironment.Instance.Now;
            foreach (IOpcUaServerGroup opcUaServerGroup in opcUaServerGroups)
            {
                opcUaServerGroup.InitializeDataAcquisition(referenceDateTime);
            }

            return opcUaServerGroups;
        }

        private void ConnectToOpcUaServer()
        {
            _logger.Information(Name + " with device " + _opcUaDevice.OpcUaServerUrl +
                                " connecting to OPC UA server...");
            try
            {
                // If Connect fails, _session stays assigned and is disposed by
                // DisconnectOpcUaServer in Run's finally block.
                _session = OpcUaHelper.CreateOpcUaSession(_uaApplication, _opcUaDevice);
                // Attached before Connect so the session turning active during connection is
                // observed.
                _session.StateChanged += OnSessionStateChanged;
                _session.Connect(false, true);
            }
            catch (Exception exception)
            {
                // Any failure is wrapped in ApplicationException, which Run logs with this message
                // before retrying.
                throw new ApplicationException(Name + " with device " + _opcUaDevice.OpcUaServerUrl +
                                               " fails to execute connection command (" +
                                               ExceptionHelper.ExceptionMessage(exception) + ")", exception);
            }
        }

        /// <summary>
        /// Maps the session state onto the base connection state and acts only on a change, so
        /// repeated events with the same state do nothing.
        /// </summary>
        private void OnSessionStateChanged(object sender, EventArgs e)
        {
            if (_session.CurrentState == State.Disconnected && ConnectionState == ConnectedObjectConnectionState.Connected)
            {
                _logger.Information(Name + " with device " + _opcUaDevice.OpcUaServerUrl + " disconnected.");
                HandleDeviceDisconnection();
            }
            else if (_session.CurrentState == State.Active &&
                     ConnectionState == ConnectedObjectConnectionState.Disconnected)
            {
                _logger.Information(Name + " with device " + _opcUaDevice.OpcUaServerUrl + " connected.");
                HandleDeviceConnection();
            }
        }

        /// <summary>
        /// Bundles items by timestamp into ConsumedData delivered in ascending time order; empty
        /// input delivers nothing and leaves the counter alone.
        /// </summary>
        private void ProvideDataItems(IEnumerable<ILantariaDataItem> dataItems)
        {
            if (dataItems.Any())
            {
                // Example: items stamped t1, t2, t1 give two ConsumedData, first t1 with two
                // items, then t2 with one.
                foreach (var dataItemGroup in dataItems.GroupBy(d => d.TimeStamp).OrderBy(d => d.Key))
                {
                    ConsumedData consumedData = new(dataItemGroup.Key, Identifier, DataCreationFlag.StandardRateData);
                    consumedData.AddItems(dataItemGroup.ToArray());
                    ProvideData(consumedData);
                }

                // Incremented by the total item count, 3 in the example.
                _dataItemAcquiredPerSecond.IncrementBy(dataItems.LongCount());
            }
        }

        /// <summary>
        /// Same bundling as ProvideDataItems, keyed on each state item's TimeStampEnd.
        /// </summary>
        private void ProvideStateItems(IEnumerable<StateItemNotification> stateItemNotifications)
        {
            if (stateItemNotifications.Any())
            {
                foreach (var stateItemNotificationGroup in stateItemNotifications
                             .GroupBy(d => d.Item.TimeStampEnd)
                             .OrderBy(d => d.Key))
                {
                    ConsumedData consumedData = new(stateItemNotificationGroup.Key, Identifier, DataCreationFlag.StandardRateData);
                    consumedData.AddItems(stateItemNotificationGroup.ToArray());
                    ProvideData(consumedData);
                }

                // Only Addition notifications add to the counter, while all notifications are
                // still delivered.
                _stateItemAcquiredPerSecond.IncrementBy(
                    stateItemNotifications.Where(sin => sin.NotificationInformation.NotificationType ==
                                                        LantariaItemNotificationType.Addition).LongCount());
            }
        }

        #endregion Methods

        #region Fields

        /// <summary>
        ///     standard logger
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(MethodInfo.GetCurrentMethod());

        #endregion Fields
    }
}
