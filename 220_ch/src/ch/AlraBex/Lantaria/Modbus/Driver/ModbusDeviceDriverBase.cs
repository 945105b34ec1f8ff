/*
 * Acquires Modbus data for one device and publishes it as timestamped batches. On start, the
 * active entities of the active processing blocks are grouped by memory space into one table per
 * Modbus data type, and every write to the shared DataStore is copied into the matching table. A
 * ProcessingBlockUpdater is created for each active block, and a monitored worker thread is
 * launched. Each connection attempt of that thread asks the subclass for a driver interface,
 * derives one polling rate as the greatest common divisor of the block update rates, and wakes on
 * aligned trigger times. On each wake it runs the blocks whose rate divides the trigger time and
 * hands the items to ProvideData. OnStart and OnStop are serialized by one lock; the worker thread
 * is stopped through the Started flag and an AutoResetEvent.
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
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Data.Modbus;
using ch.AlraBex.Lantaria.Modbus.Driver;
using ch.AlraBex.Lantaria.Threading;
using Modbus.Data;

namespace ch.AlraBex.Lantaria.Modbus.Driver
{
  /// <summary>
  /// Subclasses only supply CreateModbusInterface, which the worker calls again for every
  /// connection attempt.
  /// </summary>
  internal abstract class ModbusDeviceDriverBase : DeviceDriver
  {
    /// <summary>
    /// Object used to lock controller group synchronize accesses.
    /// </summary>
    private readonly object _sync = new object();

    /// <summary>
    /// Dictionary that holds the processing blocks and their updater.
    /// </summary>
    private readonly Dictionary<ModbusProcessingBlock, ProcessingBlockUpdater> _processingBlocksUpdater = new Dictionary<ModbusProcessingBlock, ProcessingBlockUpdater>();

    /// <summary>
    /// Dictionary that holds the modbus tables for each data entity.
    /// </summary>
    private readonly Dictionary<ModbusDataType, ModbusCompleteDataBlockTable> _modbusDataTables = new Dictionary<ModbusDataType, ModbusCompleteDataBlockTable>();

    /// <summary>
    /// Acceptable delay of data acquisition tasks execution.
    /// </summary>
    private readonly TimeSpan _acceptableDelay = TimeSpan.FromMilliseconds(50);

    /// <summary>
    /// Handle that notifies the time to stop the driver.
    /// </summary>
    private readonly AutoResetEvent _stopDriverAutoResetEvent = new AutoResetEvent(false);

    /// <summary>
    /// Identifier of log message that indicates that the driver is too slow
    /// to handle the data acquisition.
    /// </summary>
    private readonly Guid _tooSlowToAcquireDataLogMessageIdentifier = Guid.NewGuid();

    /// <summary>
    /// Logger for this class.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(DriverStrings.LoggerName);

    /// <summary>
    /// Service that provides for data entity identifiers the instance of data entity controllers.
    /// </summary>
    private IDataProviderEntityControllersProvider _dataProviderEntityControllersProvider;

    /// <summary>
    /// Value indicating if the device driver is in standby.
    /// </summary>
    private bool _standby;

    /// <summary>
    /// Data item counter.
    /// </summary>
    private readonly IPerformanceCounter _dataItemAcquiredPerSecond;

    /// <summary>
    /// Device configuration.
    /// </summary>
    private readonly ModbusDevice _configuration;

    /// <summary>
    /// Modbus driver interface.
    /// </summary>
    private IModbusDriverInterface _modbusDriverInterface;

    /// <summary>
    /// Modbus data holder.
    /// </summary>
    private DataStore _dataStore;

    /// <summary>
    /// The time at which the next remote data acquisition should take place.
    /// </summary>
    private DateTime _triggerTime;

    /// <summary>
    /// Monitored driver thread.
    /// </summary>
    private MonitoredThread _workerThread;

    /// <summary>
    /// Initializes a new instance of the <see cref="ModbusDeviceDriverBase"/> class.
    /// </summary>
    /// <param name="configuration">Configuration of the device.</param>
    /// <param name="serverInstanceName">Instance name of the LANTARIA server.</param>
    /// <param name="alarmEvaluatorFactoryService">Service that provides alarm evaluator factories.</param>
    /// <exception cref="ArgumentNullException">If one of the parameters is null.</exception>
    /// <exception cref="NotSupportedException">If the device configuration type is not supported.</exception>
    protected ModbusDeviceDriverBase(
      IDevice configuration,
      string serverInstanceName,
      IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService) : base(configuration, alarmEvaluatorFactoryService)
    {
      if (configuration == null)
      {
        throw new ArgumentNullException(nameof(configuration));
      }

      // Runs before the counter creation below, which goes through the CounterCreator of the same
      // static type.
      ModbusDeviceDriverPerformanceCountersCreator.Initialize(serverInstanceName);

      // The as cast gives null for any other device type, and that null is turned into the
      // NotSupportedException below.
      _configuration = configuration as ModbusDevice;

      if (_configuration == null)
      {
        throw new NotSupportedException(
          Name +
          DriverStrings.UnsupportedDevicePart1 + configuration.DeviceType.Name + DriverStrings.UnsupportedDevicePart2);
      }

      // Yields one counter instance per device, named by formatting the device name into the
      // shared pattern.
      _dataItemAcquiredPerSecond = ModbusDeviceDriverPerformanceCountersCreator.CounterCreator.CreateCounterInstance(
        ModbusDeviceDriverPerformanceCountersCreator.DATA_ITEM_ACQUIRED_PER_SECOND,
        string.Format(
          ModbusDeviceDriverPerformanceCountersCreator.CounterInstanceNamePattern,
          configuration.Name));
    }

    /// <seealso cref="DeviceDriver.CheckConnection"/>
    public override bool CheckConnection()
    {
      // Returns true whatever the state; connection changes are reported from the worker loop
      // through HandleDeviceConnection and HandleDeviceDisconnection instead.
      return true;
    }

    /// <seealso cref="DeviceDriver.Started"/>
    public override bool Started { get; protected set; }

    /// <summary>
    /// Sets a value indicating if the device driver is in standby.
    /// </summary>
    private bool Standby
    {
      set
      {
        // Logs only on a change of value, so the per-cycle assignment in Run logs once per
        // transition rather than every cycle.
        if (_standby != value)
        {
          _standby = value;
          _logger.Information(
            _standby ? Name + DriverStrings.StandbyEnteredPart1 + Device.Name + DriverStrings.StandbyEnteredPart2 : Name + DriverStrings.StandbyLeftPart1 + Device.Name + DriverStrings.StandbyLeftPart2);
        }
      }
    }

    /// <seealso cref="DeviceDriver.OnStart"/>
    protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
    {
      // The same lock is taken in OnStop, so a start and a stop never interleave.
      lock (_sync)
      {
        // A second start without an intervening stop throws rather than creating a second worker
        // thread.
        if (Started)
        {
          throw new InvalidOperationException(
            Name + DriverStrings.AlreadyStartedPart1 + _configuration.Name + DriverStrings.AlreadyStartedPart2);
        }

        _dataProviderEntityControllersProvider = dataProviderEntityControllersProvider;
        // A new DataStore is made on each start, and the handler is attached to this new store.
        _dataStore = new DataStore();
        _dataStore.DataStoreWrittenTo += OnDataStoreDataWritten;

        // Create modbus data tables
        var groupedEntities = _configuration.ProcessingBlocks
                                            .ActiveElements.Where(p => p.IsActive)
                                            .SelectMany(p => p.Entities)
                                            .Where(e => e.IsActive)
                                            .GroupBy(e => e.MemorySpace);

        // Dictionary.Add throws if two memory spaces map to the same ModbusDataType; OnStop clears
        // the tables, so a restart begins empty.
        foreach (var g in groupedEntities)
        {
          var dataType = global::Lantaria.Modbus.Driver.Helper.ToModbusDataType(g.Key);
          _modbusDataTables.Add(dataType, ModbusCompleteDataBlockTableFactory.Instance.CreateDataTable(dataType, g, _dataStore));
        }

        // Each active block gets an updater, even one with no active entities or no resolvable
        // controllers.
        foreach (var p in _configuration.ProcessingBlocks.ActiveElements.Where(p => p.IsActive))
        {
          _processingBlocksUpdater.Add(p, new ProcessingBlockUpdater(p, _dataProviderEntityControllersProvider));
        }

        // With no active blocks no thread starts and Started stays false, so a later OnStop throws
        // InvalidOperationException.
        if (_processingBlocksUpdater.Any())
        {
          // Clears a signal that may still be pending from an earlier stop, which would otherwise
          // end the new worker's first wait at once.
          _stopDriverAutoResetEvent.Reset();
          // Must be set before the thread starts, because Run exits as soon as it sees Started
          // false.
          Started = true;

          _workerThread = new MonitoredThread(Run, DriverStrings.WorkerThreadNamePart1 + _configuration.Name + DriverStrings.WorkerThreadNamePart2);
          _workerThread.Thread.Start();

          _logger.Information(Name + DriverStrings.StartedPart1 + _configuration.Name + DriverStrings.StartedPart2);
        }
        else
        {
          _logger.Information(Name + DriverStrings.NothingToAcquirePart1 + _configuration.Name + DriverStrings.NothingToAcquirePart2);
        }
      }
    }

    /// <summary>
    /// Data store written to handler.
    /// </summary>
    private void OnDataStoreDataWritten(object sender, DataStoreEventArgs e)
    {
      // Writes for data types that have no table are ignored; the handler runs on whatever thread
      // writes to the store.
      if (_modbusDataTables.TryGetValue(e.ModbusDataType, out ModbusCompleteDataBlockTable value))
      {
        value.UpdateDataEntityValues(e.StartAddress, e.Data);
      }
    }

    /// <seealso cref="DeviceDriver.OnStop"/>
    protected override void OnStop()
    {
      lock (_sync)
      {
        if (!Started)
        {
          throw new InvalidOperationException(
            Name + DriverStrings.NotStartedPart1 + _configuration.Name + DriverStrings.NotStartedPart2);
        }

        // Cleared first so both loops in Run leave at their next check.
        Started = false;

        _modbusDriverInterface?.Dispose();
        // Wakes any WaitOne in Run, which then returns and ends the thread.
        _stopDriverAutoResetEvent.Set();
        Thread.Sleep(1000);
        // Join has no timeout, so OnStop holds the lock until Run has finished.
        _workerThread.Thread.Join();

        // Emptied so the next OnStart can Add its tables and updaters without duplicate keys.
        _modbusDataTables.Clear();
        _processingBlocksUpdater.Clear();

        _logger.Information(Name + DriverStrings.StoppedPart1 + _configuration.Name + DriverStrings.StoppedPart2);
      }
    }

    /// <seealso cref="DeviceDriver.OnDispose"/>
    protected override void OnDispose()
    {
      // The counter is released only here, not in OnStop, so one counter instance serves every
      // restart.
      _dataItemAcquiredPerSecond.Dispose();
    }

    /// <summary>
    /// Creates the driver interface to configure its parameters.
    /// </summary>
    /// <param name="dataStore">Modbus driver data store.</param>
    /// <returns>A interface driver instance.</returns>
    protected abstract IModbusDriverInterface CreateModbusInterface(DataStore dataStore);

    /// <summary>
    /// Driver thread.
    /// </summary>
    private void Run()
    {
      try
      {
        // Each iteration is one connection attempt; after a failure the loop reconnects while
        // Started holds.
        while (Started)
        {
          try
          {
            _logger.Information(
              Name + DriverStrings.ConnectingPart1 + _configuration.Name + DriverStrings.ConnectingPart2);

            try
            {
              // A new interface is made per attempt and bound to the current DataStore, whose
              // writes feed the tables.
              _modbusDriverInterface = CreateModbusInterface(_dataStore);
              _modbusDriverInterface.Start();
            }
            catch (Exception ex)
            {
              _logger.Error(ex, Name + DriverStrings.InterfaceCreationFailed);

              // Waits five seconds before retrying; if a stop is signalled in that time, the
              // thread ends.
              if (_stopDriverAutoResetEvent.WaitOne(TimeSpan.FromSeconds(5)))
              {
                return;
              }

              continue;
            }

            HandleDeviceConnection();

            _logger.Information(Name + DriverStrings.Connected);

            // A non-positive result means no valid block remains; the return still runs the
            // finally below, so the interface is stopped and disconnection is reported.
            var sharedPollingRateTicks = GetSharedPollingRate();
            if (sharedPollingRateTicks <= 0)
            {
              return;
            }

            var pollingRate = TimeSpan.FromTicks(sharedPollingRateTicks);

            var now = LantariaEnvironment.Instance.Now;

            // The first trigger is the aligned activation time from Utils for this rate; the wait
            // before it ends early on a stop signal.
            _triggerTime = Utils.GetAlignedActivationTime(pollingRate);

            if (_stopDriverAutoResetEvent.WaitOne(_triggerTime - now))
            {
              return;
            }

            if (_dataProviderEntityControllersProvider.EntityControllerByEntityIdentifier.Values.Any(e => e.IsUsed))
            {
              _logger.Information(Name + DriverStrings.DataRequested);
            }
            else
            {
              Standby = true;
            }

            while (Started)
            {
              // Recomputed each cycle; in this class standby only drives log messages, and the
              // cycle still runs.
              Standby = !_dataProviderEntityControllersProvider.EntityControllerByEntityIdentifier.Values.Any(e => e.IsUsed);

              var createdDataItems = new List<ILantariaDataItem>();

              // A block runs when the trigger ticks are a multiple of its rate. With rates of 200
              // ms and 500 ms the shared rate is 100 ms. At x.0 s both blocks run, at x.2 s only
              // the first, at x.5 s only the second, and at x.1 s neither runs.
              var updaters = _processingBlocksUpdater.Where(p => ((_triggerTime.Ticks % p.Key.UpdateRate.Ticks) == 0)).Select(p => p.Value).ToList();

              createdDataItems.AddRange(UpdateGroup(updaters));

              // Adds only the items produced in this cycle.
              _dataItemAcquiredPerSecond.IncrementBy(createdDataItems.LongCount());

              // One batch per cycle is stamped with the trigger time, and it is provided even when
              // empty.
              var consumedData = new ConsumedData(_triggerTime, Identifier, DataCreationFlag.StandardRateData);
              consumedData.AddItems(createdDataItems);
              ProvideData(consumedData);

              var oldTime = _triggerTime;
              // The next trigger advances by exactly one polling rate from the previous trigger,
              // not from the current time, so timing does not drift.
              _triggerTime += pollingRate;
              now = LantariaEnvironment.Instance.Now;
              var delay = _triggerTime - now;
              // More than 50 ms late means missed cycles are skipped. The trigger is realigned,
              // and continue starts the next cycle without waiting.
              if (delay < -_acceptableDelay)
              {
                _triggerTime = Utils.GetAlignedActivationTime(pollingRate, TimeSpan.Zero);

                // The logger is given a fixed identifier and a five-minute span. The reported
                // duration, pollingRate minus delay, is the time since the late cycle's trigger:
                // with 100 ms and a delay of -80 ms it is 180 ms.
                _logger.Warning(
                  _tooSlowToAcquireDataLogMessageIdentifier,
                  TimeSpan.FromMinutes(5),
                  Name +
                  DriverStrings.TooSlowPart1 +
                  _configuration.Name +
                  DriverStrings.TooSlowPart2 +
                  DriverStrings.TooSlowPart3 +
                  oldTime.ToString(DriverStrings.TimestampFormat) +
                  DriverStrings.TooSlowPart4 +
                  new DateTime(
                    (pollingRate - delay).Ticks).ToString(DriverStrings.DurationFormat) +
                  DriverStrings.TooSlowPart5 +
                  DriverStrings.TooSlowPart6 +
                  _triggerTime.ToString(DriverStrings.TimestampFormat) +
                  DriverStrings.TooSlowPart7);

                continue;
              }

              // Waits only if the next trigger is still ahead, and returns if a stop is signalled
              // during the wait.
              if (Started && delay > TimeSpan.Zero)
              {
                if (_stopDriverAutoResetEvent.WaitOne(delay))
                {
                  return;
                }
              }
            }
          }
          catch (Exception ex)
          {
            // After logging, the finally block tears the interface down and the outer loop
            // reconnects at once, with no pause.
            _logger.Error(ex, Name + DriverStrings.AcquisitionFailed);
          }
          finally
          {
            try
            {
              // Stop and Dispose may throw, for example after OnStop has already disposed the
              // interface; such errors are only logged at debug level.
              _modbusDriverInterface?.Stop();
              _modbusDriverInterface?.Dispose();
            }
            catch (Exception ex)
            {
              _logger.Debug(ex, Name + DriverStrings.InterfaceDisposalFailed);
            }
            finally
            {
              // Disconnection is reported only when an interface instance was assigned during this
              // attempt.
              if (_modbusDriverInterface != null)
              {
                HandleDeviceDisconnection();
                _logger.Information(Name + DriverStrings.Disconnected);
              }

              // Reset so the next attempt and OnStop see no stale instance.
              _modbusDriverInterface = null;
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Anything escaping the loops is logged, and the worker thread then ends.
        _logger.Error(ex, null);
      }
    }

    /// <summary>
    /// Gets the shared polling rate of the device.
    /// </summary>
    /// <returns>A valid shared polling rate in ticks.</returns>
    private long GetSharedPollingRate()
    {
      // -1 marks that no rate has been seen yet; it is returned unchanged when no updaters exist,
      // which makes Run return.
      long sharedPollingRateTicks = -1;

      foreach (var p in _processingBlocksUpdater.Keys)
      {
        var ticks = p.UpdateRate.Ticks;

        // Rates must be non-zero multiples of MinTimeResolution. An invalid block is removed for
        // good until the next start, and the scan restarts recursively because changing the
        // dictionary during this foreach would break the enumerator.
        if ((ticks % Constants.MinTimeResolution.Ticks != 0) || ticks == 0)
        {
          _logger.Error(
            Name + DriverStrings.InvalidUpdateRatePart1 + p.Name + DriverStrings.InvalidUpdateRatePart2 +
            DriverStrings.InvalidUpdateRatePart3 +
            Constants.MinTimeResolution.Milliseconds + DriverStrings.InvalidUpdateRatePart4);

          _processingBlocksUpdater.Remove(p);
          return GetSharedPollingRate();
        }

        if (sharedPollingRateTicks == -1)
        {
          sharedPollingRateTicks = ticks;
        }
        else
        {
          // The GCD is folded across all blocks, so every block rate is a whole multiple of the
          // shared rate.
          sharedPollingRateTicks = GreatestCommonDivisor(sharedPollingRateTicks, ticks);
        }
      }

      return sharedPollingRateTicks;
    }

    /// <summary>
    /// Gets the greatest common divisor between two numbers.
    /// </summary>
    private static long GreatestCommonDivisor(long divisor, long remainder)
    {
      // This is Euclid's algorithm, with product as the remainder. For 5,000,000 and 2,000,000 it
      // goes to (2,000,000, 1,000,000) and then to (1,000,000, 0), giving 1,000,000 ticks (100
      // ms).
      if (remainder == 0)
      {
        return divisor;
      }

      var quotient = Math.Abs(divisor / remainder);

      var product = divisor - (remainder * quotient);

      return GreatestCommonDivisor(remainder, product);
    }

    /// <summary>
    /// Updates the group of processing blocks and return created LANTARIA data items.
    /// </summary>
    /// <param name="processingBlockUpdaters">Processing block updaters.</param>
    /// <returns>A list of created LANTARIA data items.</returns>
    private IEnumerable<ILantariaDataItem> UpdateGroup(IEnumerable<ProcessingBlockUpdater> processingBlockUpdaters)
    {
      Exception ex = null;

      // Each updater gets its own list, so the parallel bodies never add to a shared List.
      var createdItemsByProcessingBlock = processingBlockUpdaters.ToDictionary(x => x, _ => new List<ILantariaDataItem>());

      try
      {
        // Parallel.ForEach blocks until every updater has finished, and it wraps failures of the
        // bodies in an AggregateException.
        Parallel.ForEach(
          processingBlockUpdaters,
          updater => updater.CreateDataItems(
            createdItemsByProcessingBlock[updater], _triggerTime, _modbusDataTables));
      }
      catch (AggregateException exception)
      {
        // Nested aggregates are flattened. The exception is rethrown below, and Run's catch logs
        // it and reconnects.
        ex = exception.Flatten();
      }
      catch (Exception exception)
      {
        ex = exception;
      }

      if (ex != null)
        throw ex;

      // ToList materializes the merged items before they are counted and added to the batch.
      return createdItemsByProcessingBlock.Values.SelectMany(x => x).ToList();
    }
  }
}
