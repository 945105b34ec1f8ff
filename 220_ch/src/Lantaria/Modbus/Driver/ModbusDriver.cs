/*
 * Polls one Modbus device on a dedicated worker thread and hands the values to the base driver's
 * ProvideData. OnStart turns each active processing block and states group into updaters, one per
 * memory space, with nearby addresses packed together. Run connects, retrying every five seconds,
 * and computes one shared tick as the greatest common divisor of all polling rates. On each
 * aligned tick it polls only the groups whose rate divides the trigger time and publishes them all
 * as one ConsumedData. OnStop clears Started, signals the stop event, joins the thread and
 * releases the connection and groups; subclasses supply the transport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.DataProviders.States;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States;
using ch.AlraBex.Lantaria.Threading;
using Modbus.Device;
using ch.AlraBex.Lantaria.Modbus.Driver;

namespace Lantaria.Modbus.Driver;
internal abstract class ModbusDriver : DeviceDriver
{
    #region Constants and Fields
    private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Modbus.Driver");

    /// <summary>
    /// Start and stop take this lock so a stop cannot run in the middle of a start, or the other
    /// way round.
    /// </summary>
    private readonly object _sync = new();
    /// <summary>
    /// Run waits on this event whenever it sleeps, so setting it in OnStop ends any wait at once,
    /// and a true result makes Run return.
    /// </summary>
    private readonly AutoResetEvent _stopServerAutoResetEvent = new(false);
    /// <summary>
    /// One entry per active processing block; each value holds one updater per memory space. Filled
    /// in OnStart and cleared in OnStop. GetSharedPollingRate removes blocks whose rate is invalid.
    /// </summary>
    private readonly Dictionary<ModbusProcessingBlock, IEnumerable<ModbusGroupUpdater>> _processingBlocksGroups = [];
    /// <summary>
    /// Same layout as the processing-block map, but for states groups, whose updaters produce state
    /// notifications.
    /// </summary>
    private readonly Dictionary<ModbusStatesGroup, IEnumerable<ModbusDeviceDatasUpdater>> _statesGroupGroups = [];

    private readonly TimeSpan _reconnectionWaitTime = TimeSpan.FromSeconds(5);
    /// <summary>
    /// Lateness tolerated before the schedule is realigned: a next trigger more than 50 ms in the
    /// past drops ticks instead of catching up.
    /// </summary>
    private readonly TimeSpan _acceptableDelay = TimeSpan.FromMilliseconds(50);

    /// <summary>
    /// Fixed per instance so every "too slow" warning goes to the logger under the same identifier,
    /// together with a five-minute span.
    /// </summary>
    private readonly Guid _tooSlowToAcquireDataLogMessageIdentifier = Guid.NewGuid();

    private bool _standby;
    /// <summary>
    /// Scheduled time of the current poll. It stamps the updaters' reads and the ConsumedData, and
    /// it is tested modulo each group's rate to choose which groups run.
    /// </summary>
    private DateTime _triggerTime;
    private MonitoredThread _workerThread;
    /// <summary>
    /// Live connection. Run assigns it through the out parameter, then disposes and nulls it in its
    /// finally block after any failure.
    /// </summary>
    private IModbusMaster _modbusMaster;
    private IDataProviderEntityControllersProvider _dataProviderEntityControllersProvider;
    private readonly IPerformanceCounter _dataItemAcquiredPerSecond;
    private readonly ModbusDevice _configuration;
    /// <summary>
    /// Must exist before CreateStatesGroupGroups runs, because every ModbusDeviceDatasUpdater is
    /// given this instance.
    /// </summary>
    private StatesItemsCreator _statesItemsCreator;
    #endregion

    #region Properties
    /// <summary>
    /// True lets the updaters of one block or group run through Parallel.ForEach on the same
    /// master; false runs them one after another.
    /// </summary>
    public abstract bool SupportsParallelsRequests { get; }

    /// <summary>
    /// Write-only. Run assigns it on every iteration, so it logs only when the value actually
    /// changes.
    /// </summary>
    private bool Standby
    {
        set
        {
            if (_standby != value)
            {
                _standby = value;
                _logger.Information(_standby ? (Name + " driver for " + Device.Name + " now working in standby mode.") : (Name + " driver for " + Device.Name + " resuming operation mode."));
            }
        }
    }
    #endregion
    #region Constructors

    protected ModbusDriver(IDevice configuration, string serverInstanceName, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
        : base(configuration, alarmEvaluatorFactoryService)
    {
        // Rejects null before anything reads configuration; the type check below needs the
        // original object to name its type.
        _ = configuration ?? throw new ArgumentNullException("configuration");

        ModbusDeviceDriverPerformanceCountersCreator.Initialize(serverInstanceName);

        _configuration = configuration as ModbusDevice;
        _ = _configuration ?? throw new NotSupportedException(Name + " only supports ModbusDevice devices (trying to configure device '" + configuration.DeviceType.Name + "').");

        // The counter instance is named from the shared pattern with the device name, so each
        // device gets its own counter.
        _dataItemAcquiredPerSecond = ModbusDeviceDriverPerformanceCountersCreator.CounterCreator.CreateCounterInstance("Data items acquired / second", String.Format(ModbusDeviceDriverPerformanceCountersCreator.CounterInstanceNamePattern, configuration.Name));
    }
    #endregion

    #region DeviceDriver Overrides
    public override bool Started { get; protected set; }

    /// <summary>
    /// Never touches _modbusMaster: when not connected it opens a throwaway connection only to
    /// prove it works, then disposes it.
    /// </summary>
    public override bool CheckConnection()
    {
        // If we are already connected don't bother checking anything.
        // This means the device was connected and the communication is still fine
        // The communication is checked in case of communication failure
        if (IsConnected)
        {
            return true;
        }

        if (TryCreateServerAndInitializeCommunication(out var server))
        {
            server.Dispose();
            return true;
        }

        return false;
    }

    protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
    {
        lock (_sync)
        {
            if (Started)
            {
                throw new InvalidOperationException(Name + " for device '" + _configuration.Name + "' is already started.");
            }

            // Stored before the groups are built, because both Create methods look up entity
            // controllers through it.
            _dataProviderEntityControllersProvider = dataProviderEntityControllersProvider;

            // Create processing blocks
            foreach (var processingBlock in
                     _configuration.ProcessingBlocks.ActiveElements
                         .Where(p => p.IsActive))
            {
                _processingBlocksGroups.Add(processingBlock, CreateProcessingBlockGroups(_configuration, processingBlock));
            }

            // Create state items creator
            _statesItemsCreator = new StatesItemsCreator(_configuration.StatesGroups.ActiveElements
                .SelectMany(g => g.StateEntities));

            // Create states groups
            foreach (var statesGroup in
                     _configuration.StatesGroups.ActiveElements
                         .Where(p => p.IsActive))
            {
                _statesGroupGroups.Add(statesGroup, CreateStatesGroupGroups(_configuration, statesGroup));
            }

            // With nothing to poll, Started stays false and no thread is created.
            if (_processingBlocksGroups.Count == 0 &&
                _statesGroupGroups.Count == 0)
            {
                _logger.Information(Name + " for device '" + _configuration.Name + "' will not be started because its configuration contains no processing blocks nor states groups.");
                return;
            }

            // Clears a signal possibly left over from an earlier stop, which would otherwise end
            // the new Run at its first wait.
            _stopServerAutoResetEvent.Reset();

            // Set before the thread starts, because both loops in Run exit as soon as it reads
            // false.
            Started = true;

            _workerThread = new MonitoredThread(Run, "Modbus driver for device '" + _configuration.Name + "'", false);

            _workerThread.Thread.Start();

            _logger.Information(Name + " for device '" + _configuration.Name + "' started.");
        }
    }

    protected override void OnStop()
    {
        lock (_sync)
        {
            if (!Started)
            {
                throw new InvalidOperationException(Name + " for device '" + _configuration.Name + "' cannot be stopped because it is not started.");
            }

            // Cleared first so Run's loops stop, then the event wakes any wait it is blocked in.
            Started = false;

            _stopServerAutoResetEvent.Set();

            Thread.Sleep(1000);

            _workerThread.Thread.Join();

            // Run's finally normally already disposed the master and set it to null, hence the
            // null-conditional call.
            _modbusMaster?.Dispose();

            // Required for a later OnStart, whose Add calls throw on a key that is already
            // present.
            _processingBlocksGroups.Clear();
            _statesGroupGroups.Clear();

            _statesItemsCreator?.Dispose();

            _logger.Information(Name + " for device '" + _configuration.Name + "' stopped.");
        }
    }

    protected override void OnDispose()
    {
        _dataItemAcquiredPerSecond.Dispose();
    }
    #endregion

    #region ModbusDriver Overrides
    /// <summary>
    /// Returns false when the connection cannot be set up; on true, the caller owns the returned
    /// master and must dispose it.
    /// </summary>
    protected abstract bool TryCreateServerAndInitializeCommunication(out IModbusMaster server);
    #endregion

    #region Private Methods
    /// <summary>
    /// The outer loop reconnects and the inner loop polls once per tick. An exception in any poll
    /// ends the inner loop; the finally block then drops the connection, and the outer loop
    /// reconnects while Started is true. A signalled stop event makes Run return at once.
    /// </summary>
    private void Run()
    {
        try
        {
            while (Started)
            {
                try
                {
                    _logger.Information(Name + " connecting to device '" + _configuration.Name + "'.");

                    // Each failed attempt waits five seconds on the stop event, so a stop
                    // requested during reconnection is honoured without another attempt.
                    while (!TryCreateServerAndInitializeCommunication(out _modbusMaster))
                    {
                        _logger.Error(Name + " failed to connect to device '" + _configuration.Name + "'.");
                        if (_stopServerAutoResetEvent.WaitOne(_reconnectionWaitTime))
                        {
                            return;
                        }

                        _logger.Information(Name + " connecting to device '" + _configuration.Name + "'.");
                    }

                    // Paired with HandleDeviceDisconnection in the finally block, which runs only
                    // while _modbusMaster is non-null, that is after a connection attempt
                    // succeeded.
                    HandleDeviceConnection();

                    _logger.Information(Name + " connected to device '" + _configuration.Name + "'.");

                    // Example: a 500 ms block and a 200 ms states group give a shared rate of 100
                    // ms.
                    var sharedPollingRate = TimeSpan.FromTicks(GetSharedPollingRate());
                    var now = LantariaEnvironment.Instance.Now;

                    // The first trigger falls on a multiple of the shared rate, so the modulo
                    // tests below select the right groups on every later tick.
                    _triggerTime = Utils.GetAlignedActivationTime(sharedPollingRate);

                    if (_stopServerAutoResetEvent.WaitOne(_triggerTime - now))
                    {
                        return;
                    }

                    // If all data are disabled then turn in standby mode
                    if (_dataProviderEntityControllersProvider.EntityControllerByEntityIdentifier.Values.Any(e => e.IsUsed))
                    {
                        _logger.Information(Name + " starts acquiring data from device '" + _configuration.Name + "'.");
                    }
                    else
                    {
                        Standby = true;
                    }

                    while (Started)
                    {
                        // Standby is logged only; polling continues and data is still provided
                        // while no entity is in use.
                        Standby = !_dataProviderEntityControllersProvider.EntityControllerByEntityIdentifier.Values.Any(e => e.IsUsed);

                        List<ILantariaDataItem> acquiredDataItemsPerIteration = [];

                        // With a shared rate of 100 ms, a 500 ms block runs only on triggers whose
                        // ticks are multiples of 500 ms, so every fifth tick.
                        foreach (var groupUpdater in _processingBlocksGroups
                                     .Where(p => _triggerTime.Ticks % p.Key.UpdateRate.Ticks == 0))
                        {
                            acquiredDataItemsPerIteration.AddRange(UpdateProcessingBlockGroup(groupUpdater.Value));
                        }

                        // State notifications are added to this same counter below, so it counts
                        // both kinds of item.
                        _dataItemAcquiredPerSecond.IncrementBy(acquiredDataItemsPerIteration.LongCount());

                        List<StateItemNotification> acquiredStatesItemsPerInteration = [];

                        foreach (var groupUpdater in _statesGroupGroups
                                     .Where(p => _triggerTime.Ticks % p.Key.PollingRate.Ticks == 0))
                        {
                            acquiredStatesItemsPerInteration.AddRange(UpdateStatesGroupGroup(groupUpdater.Value));
                        }

                        _dataItemAcquiredPerSecond.IncrementBy(acquiredStatesItemsPerInteration.LongCount());

                        // Built and provided on every tick, even when no group was due and it
                        // holds no items.
                        var consumedData = new ConsumedData(_triggerTime, Identifier, DataCreationFlag.StandardRateData);
                        consumedData.AddItems(acquiredDataItemsPerIteration);
                        consumedData.AddItems(acquiredStatesItemsPerInteration);

                        ProvideData(consumedData);

                        var lastTriggerTime = _triggerTime;
                        // Advances from the scheduled time, not from now, so slow iterations do
                        // not make the schedule drift.
                        _triggerTime += sharedPollingRate;

                        now = LantariaEnvironment.Instance.Now;

                        var delay = _triggerTime - now;

                        // Example: shared rate 100 ms, next trigger 12:00:00.100, now
                        // 12:00:00.180, so delay is −80 ms, beyond −50 ms. The schedule jumps to a
                        // fresh aligned time, and the log reports 100 − (−80) = 180 ms since the
                        // last trigger. A delay between −50 ms and zero skips the wait and runs
                        // the next tick at once.
                        if (delay < -_acceptableDelay)
                        {
                            _triggerTime = Utils.GetAlignedActivationTime(sharedPollingRate, TimeSpan.Zero);

                            _logger.Warning(
                                _tooSlowToAcquireDataLogMessageIdentifier,
                                TimeSpan.FromMinutes(5),
                                Name + " driver for device '" + _configuration.Name + "' is not acquiring fast enough. " +
                                "It has last triggered at " + lastTriggerTime.ToString("HH:mm:ss.fff") + " and finished " + new DateTime((sharedPollingRate - delay).Ticks).ToString("mm:ss.fff") + " later. " +
                                "Data are lost. It will immediately resume at " + _triggerTime.ToString("HH:mm:ss.fff") + ".");
                        }
                        else if (Started && delay > TimeSpan.Zero && _stopServerAutoResetEvent.WaitOne(delay))
                        {
                            return;
                        }
                    }
                }
                catch (TimeoutException exception)
                {
                    _logger.Error(exception, Name + " stopped acquiring from device '" + _configuration.Name + "' because of a time out. Waiting before trying to reconnect.");
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, Name + " stopped acquiring from device '" + _configuration.Name + "'.");
                }
                finally
                {
                    try
                    {
                        // Disposing a broken link can throw; that is logged at debug level so
                        // disconnection handling and the reset to null still run.
                        _modbusMaster?.Dispose();
                    }
                    catch(Exception exception)
                    {
                        _logger.Debug(exception, Name + " lost the connection to device '" + _configuration.Name + "'.");
                    }
                    finally
                    {
                        if (_modbusMaster != null)
                        {
                            HandleDeviceDisconnection();
                        }

                        _modbusMaster = null;
                    }
                }
            }
        }
        catch (Exception exception)
        {
            // Reached only when something escapes the per-connection handling; the thread then
            // ends and does not reconnect.
            _logger.Error(exception, null);
        }
    }

    /// <summary>
    /// Returns the GCD of all block and group rates, in ticks, or −1 when none remain. A zero rate,
    /// or a rate that is not a multiple of MinTimeResolution, removes its entry and restarts the
    /// whole computation. Returning straight after Remove avoids continuing to enumerate the
    /// modified dictionary.
    /// </summary>
    private long GetSharedPollingRate()
    {
        long pollingRate = -1;

        foreach (var processingBlock in _processingBlocksGroups.Keys)
        {
            var ticks = processingBlock.UpdateRate.Ticks;

            if (ticks % Constants.MinTimeResolution.Ticks != 0 || ticks == 0)
            {
                _logger.Error(Name + " driver for device '" + _configuration.Name + "' stopped because processing block '" + processingBlock.Name + "' had an invalid polling rate. Polling rate must be greater than 0 and a multiple of " + Constants.MinTimeResolution.Milliseconds + " ms.");
                _processingBlocksGroups.Remove(processingBlock);
                return GetSharedPollingRate(); // recursion
            }

            if (pollingRate == -1)
            {
                pollingRate = ticks;
            }
            else
            {
                pollingRate = GreatestCommonDivisor(pollingRate, ticks);
            }
        }

        foreach (var statesGroup in _statesGroupGroups.Keys)
        {
            var ticks = statesGroup.PollingRate.Ticks;

            if (ticks % Constants.MinTimeResolution.Ticks != 0 || ticks == 0)
            {
                _logger.Error(Name + " driver for device '" + _configuration.Name + "' stopped because state group '" + statesGroup.Name + "' had an invalid polling rate. Polling rate must be greater than 0 and a multiple of " + Constants.MinTimeResolution.Milliseconds + " ms.");
                _statesGroupGroups.Remove(statesGroup);
                return GetSharedPollingRate(); // recursion
            }

            if (pollingRate == -1)
            {
                pollingRate = ticks;
            }
            else
            {
                pollingRate = GreatestCommonDivisor(pollingRate, ticks);
            }
        }

        return pollingRate;
    }

    /// <summary>
    /// In parallel mode each updater fills its own list, so no list is written by two threads; the
    /// lists are joined afterwards. Any failure is rethrown to Run, which drops the connection. In
    /// sequential mode the first throwing updater stops the ones after it.
    /// </summary>
    private IEnumerable<ILantariaDataItem> UpdateProcessingBlockGroup(IEnumerable<ModbusGroupUpdater> processingBlockGroupsUpdaters)
    {
        List<ILantariaDataItem> updatedEntities = [];

        if (SupportsParallelsRequests)
        {
            Exception exception = null;

            var dictionary = processingBlockGroupsUpdaters.ToDictionary(x => x, _ => new List<ILantariaDataItem>());

            try
            {
                Parallel.ForEach(
                    processingBlockGroupsUpdaters,
                    updater => updater.Update(dictionary[updater], _triggerTime, _modbusMaster));
            }
            catch (AggregateException aggregateException)
            {
                // Flattening nests the inner exceptions of every failed updater under one
                // AggregateException, which Run's general catch then logs.
                exception = aggregateException.Flatten();
            }
            catch (Exception unknownException)
            {
                exception = unknownException;
            }

            if (exception != null)
            {
                throw exception;
            }

            return dictionary.Values.SelectMany(x => x).ToList();
        }

        foreach (var updater in processingBlockGroupsUpdaters)
        {
            updater.Update(updatedEntities, _triggerTime, _modbusMaster);
        }

        return updatedEntities;
    }

    /// <summary>
    /// Same scheme as UpdateProcessingBlockGroup, but it collects state notifications.
    /// </summary>
    private IEnumerable<StateItemNotification> UpdateStatesGroupGroup(IEnumerable<ModbusDeviceDatasUpdater> groupsUpdaters)
    {
        List<StateItemNotification> statesItemNotifications = [];

        if (SupportsParallelsRequests)
        {
            Exception exception = null;

            var dictionary = groupsUpdaters.ToDictionary(x => x, _ => new List<StateItemNotification>());

            try
            {
                Parallel.ForEach(
                    groupsUpdaters,
                    updater => updater.Update(dictionary[updater], _triggerTime, _modbusMaster));
            }
            catch (AggregateException aggregateException)
            {
                exception = aggregateException.Flatten();
            }
            catch (Exception unknownException)
            {
                exception = unknownException;
            }

            if (exception != null)
            {
                throw exception;
            }

            return dictionary.Values.SelectMany(x => x).ToList();
        }

        foreach (var updater in groupsUpdaters)
        {
            updater.Update(statesItemNotifications, _triggerTime, _modbusMaster);
        }

        return statesItemNotifications;
    }

    /// <summary>
    /// Puts the block's active entities into groups per memory space, in address order. With
    /// RequestDataInBlock, an entity joins the first existing group whose IsInRange accepts it;
    /// otherwise each entity gets its own group. Entities without a controller are logged and left
    /// out. Each memory space becomes one ModbusGroupUpdater.
    /// </summary>
    private IEnumerable<ModbusGroupUpdater> CreateProcessingBlockGroups(
        ModbusDevice modbusDevice,
        ModbusProcessingBlock processingBlock)
    {
        var entitiesPerMemorySpace = processingBlock.Entities
            .Where(e => e.IsActive)
            .GroupBy(e => e.MemorySpace);

        var blockGroupsPerMemorySpace = new Dictionary<ModbusMemorySpace, List<ModbusRegisterGroup>>();

        foreach (var entitiesGroup in entitiesPerMemorySpace)
        {
            blockGroupsPerMemorySpace.Add(entitiesGroup.Key, new List<ModbusRegisterGroup>());

            // Ascending addresses let each group grow outward from its lowest entity, as the range
            // checks are applied.
            foreach (var modbusDataEntity in entitiesGroup.OrderBy(e => e.Address))
            {
                if (!_dataProviderEntityControllersProvider.TryGetEntityController(modbusDataEntity.Identifier,
                        out IDataProviderDataEntityController entityController))
                {
                    _logger.Error(Name + " could not find controller for entity " + modbusDataEntity.Name);
                    continue;
                }

                var defaultAssociatedBlockGroup =
                    blockGroupsPerMemorySpace[entitiesGroup.Key].FirstOrDefault(pg => pg.IsInRange(modbusDataEntity));

                // With RequestDataInBlock false, the range test is ignored and each entity is read
                // alone.
                if (defaultAssociatedBlockGroup == null || !processingBlock.RequestDataInBlock)
                {
                    blockGroupsPerMemorySpace[entitiesGroup.Key].Add(new ModbusRegisterGroup(modbusDataEntity, entityController));
                }
                else
                {
                    defaultAssociatedBlockGroup.AddEntity(modbusDataEntity, entityController);
                }
            }
        }

        return blockGroupsPerMemorySpace
            .Select(blockGroup => new ModbusGroupUpdater(modbusDevice, blockGroup.Value))
            .ToArray();
    }

    /// <summary>
    /// Same grouping as for processing blocks. Only ModbusStateEntity items are considered; other
    /// state entity types are filtered out by OfType.
    /// </summary>
    private IEnumerable<ModbusDeviceDatasUpdater> CreateStatesGroupGroups(
        ModbusDevice modbusDevice,
        ModbusStatesGroup statesGroup)
    {
        var entitiesPerMemorySpace = statesGroup.StateEntities
            .OfType<ModbusStateEntity>().Where(e => e.IsActive)
            .GroupBy(e => e.MemorySpace);

        var blockGroupsPerMemorySpace = new Dictionary<ModbusMemorySpace, List<ModbusStateRegisterGroup>>();

        foreach (var entitiesGroup in entitiesPerMemorySpace)
        {
            blockGroupsPerMemorySpace.Add(entitiesGroup.Key, new List<ModbusStateRegisterGroup>());

            foreach (var entity in entitiesGroup.OrderBy(e => e.Address))
            {
                if (!(_dataProviderEntityControllersProvider.TryGetEntityController(entity.Identifier,
                            out IDataProviderStateEntityController entityController)))
                {
                    _logger.Error(Name + " could not find controller for state entity " + entity.Name);
                    continue;
                }

                var defaultAssociatedBlockGroup =
                    blockGroupsPerMemorySpace[entitiesGroup.Key].FirstOrDefault(pg => pg.IsInRange(entity));

                if (defaultAssociatedBlockGroup == null || !statesGroup.RequestDataInBlock)
                {
                    blockGroupsPerMemorySpace[entitiesGroup.Key].Add(new ModbusStateRegisterGroup(entity, entityController));
                }
                else
                {
                    defaultAssociatedBlockGroup.AddEntity(entity, entityController);
                }
            }
        }

        return blockGroupsPerMemorySpace
            .Select(blockGroup => new ModbusDeviceDatasUpdater(modbusDevice, blockGroup.Value, _statesItemsCreator))
            .ToArray();
    }

    /// <summary>
    /// Euclid's algorithm: newRemainder is divisor modulo remainder. Example with 300 ms and 500 ms
    /// in ticks: (3000000, 5000000) → (5000000, 3000000) → (3000000, 2000000) → (2000000, 1000000)
    /// → (1000000, 0), giving 100 ms.
    /// </summary>
    private static long GreatestCommonDivisor(long divisor, long remainder)
    {
        if (remainder == 0)
        {
            return divisor;
        }

        var tmpValue = Math.Abs(divisor / remainder); // result integer division
        var newRemainder = divisor - remainder * tmpValue;

        return GreatestCommonDivisor(remainder, newRemainder);
    }
    #endregion
}
