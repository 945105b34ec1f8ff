/*
 * Polls a Modbus device on a dedicated worker thread and forwards the acquired values as consumed
 * data. On start, each active processing block is turned into updaters, one per Modbus function,
 * with entities merged into register groups when the block requests data in blocks. The worker
 * connects, retrying every five seconds, then derives a shared tick as the greatest common divisor
 * of all block rates and on each aligned trigger updates only the blocks whose rate divides the
 * trigger time. Stop signals an auto-reset event that every wait in the loop observes, then joins
 * the thread. Subclasses supply the transport and say whether requests may run in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Threading;
using Modbus.Device;
using ch.AlraBex.Lantaria.Modbus.Driver;
using ModbusConfiguration = ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Driver.Modbus
{
    internal abstract class ModbusServer : DeviceDriver
    {
        #region Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(ModbusServer));

        /// <summary>
        /// Serialises OnStart and OnStop against each other; the worker thread never takes this
        /// lock.
        /// </summary>
        private readonly object m_sync = new object();

        private readonly ModbusDevice m_configuration;
        private readonly IPerformanceCounter m_dataItemAcquiredPerSecond;
        private IDataProviderEntityControllersProvider m_dataProviderEntityControllersProvider;

        /// <summary>
        /// Maps each active processing block to its updaters. Filled in OnStart, pruned by
        /// GetSharedPollingRate when a block's rate is unsupported, and cleared in OnStop after the
        /// worker has ended.
        /// </summary>
        private readonly Dictionary<ModbusConfiguration.ModbusProcessingBlock, IEnumerable<ModbusGroupUpdater>>
            m_processingBlocksGroups =
                new Dictionary<ModbusConfiguration.ModbusProcessingBlock, IEnumerable<ModbusGroupUpdater>>();

        private readonly TimeSpan m_reconnectionWaitTime = TimeSpan.FromSeconds(5.0);

        /// <summary>
        /// Signalled by OnStop; every wait in Run uses it, so a stop cuts short a reconnection
        /// pause or the wait for the next trigger instead of running out the full delay.
        /// </summary>
        private readonly System.Threading.AutoResetEvent m_stopServerAutoResetEvent =
            new System.Threading.AutoResetEvent(false);

        /// <summary>
        /// Lateness up to 50 ms is tolerated and the next cycle simply starts at once; beyond that
        /// the schedule is realigned.
        /// </summary>
        private readonly TimeSpan m_acceptableDelay = TimeSpan.FromMilliseconds(50.0);
        private MonitoredThread m_workerThread;
        /// <summary>
        /// Current connection, set and used by the worker thread; Run's finally block disposes it
        /// and sets it to null whenever a connection attempt ends.
        /// </summary>
        private IModbusMaster m_server;

        private bool m_standby;
        /// <summary>
        /// Time of the cycle being processed; it is also the timestamp passed to the updaters and
        /// attached to the consumed data.
        /// </summary>
        private DateTime m_triggerTime;

        #endregion

        /// <summary>
        /// Rejects any configuration that is not a ModbusDevice. Initialize is called before the
        /// counter instance is created so that the instance name pattern already contains
        /// serverInstanceName.
        /// </summary>
        protected ModbusServer(IDevice configuration, string serverInstanceName, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService)
            : base(configuration, alarmEvaluatorFactoryService)
        {
            if (configuration == null) throw new ArgumentNullException(nameof(configuration));

            ModbusPerformanceCounters.Initialize(serverInstanceName);
            m_configuration = configuration as ModbusDevice;
            if (m_configuration == null)
                throw new NotSupportedException(Name + ": Configuration must support ModbusServer, but type " +
                                                configuration.DeviceType.Name + " given");


            m_dataItemAcquiredPerSecond = ModbusPerformanceCounters.CounterCreator.CreateCounterInstance(
                ModbusPerformanceCounters.DATA_ITEM_ACQUIRED_PER_SECOND, string.Format(ModbusPerformanceCounters.CounterInstanceNamePattern, configuration.Name));
        }

        /// <summary>
        /// When true, UpdateGroup runs the updaters of a block concurrently, all sharing the same
        /// m_server connection.
        /// </summary>
        public abstract bool SupportsParallelsRequests { get; }

        /// <summary>
        /// Returns true at once when connected; otherwise opens a separate probe connection,
        /// disposes it straight away and leaves m_server untouched.
        /// </summary>
        public override bool CheckConnection()
        {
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

        /// <summary>
        /// Throws if already started. When no active block yields groups, it logs and returns
        /// without setting Started, so no thread is created. The event is reset before the thread
        /// starts so a leftover signal cannot end the new loop immediately.
        /// </summary>
        protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            lock (m_sync)
            {
                if (Started)
                    throw new InvalidOperationException(Name + ": The server " + m_configuration.Name +
                                                        " is in an invalid state");

                m_dataProviderEntityControllersProvider = dataProviderEntityControllersProvider;

                // Groups are built only after the provider is stored, because CreateGroups
                // resolves entity controllers through it.
                foreach (var processingBlock in m_configuration.ProcessingBlocks.ActiveElements.Where(p => p.IsActive))
                {
                    m_processingBlocksGroups.Add(processingBlock, CreateGroups(m_configuration, processingBlock));
                }

                if (m_processingBlocksGroups.Count == 0)
                {
                    _logger.Information(
                        Name + ": The configuration of modbus server " + m_configuration.Name + " is incomplete",
                        Array.Empty<object>());
                    return;
                }

                m_stopServerAutoResetEvent.Reset();
                Started = true;

                m_workerThread = new MonitoredThread(Run, "ModbusServer." + m_configuration.Name + ".WorkerThread", false);
                m_workerThread.Thread.Start();

                _logger.Information(Name + ": The server " + m_configuration.Name + " has been started",
                    Array.Empty<object>());
            }
        }

        /// <summary>
        /// Clearing Started ends the loops at their next check and Set wakes any pending wait; the
        /// thread is joined before the groups are cleared so the worker never sees the dictionary
        /// emptied during a cycle.
        /// </summary>
        protected override void OnStop()
        {
            lock (m_sync)
            {
                if (!Started)
                    throw new InvalidOperationException(Name + ": The server " + m_configuration.Name +
                                                        " is in an invalid state");

                Started = false;
                m_stopServerAutoResetEvent.Set();
                System.Threading.Thread.Sleep(1000);
                m_workerThread.Thread.Join();
                m_server?.Dispose();

                m_processingBlocksGroups.Clear();
                _logger.Information(Name + ": The server " + m_configuration.Name + " has been stopped", Array.Empty<object>());
            }
        }

        protected override void OnDispose()
        {
            m_dataItemAcquiredPerSecond.Dispose();
        }

        /// <summary>
        /// Outer loop: one iteration per connection. A timeout or any other exception in a cycle is
        /// logged, the connection is disposed and its loss reported, and while Started is true the
        /// loop reconnects. Returning from any wait ends the thread.
        /// </summary>
        private void Run()
        {
            try
            {
                while (Started)
                {
                    try
                    {
                        _logger.Information(Name + ": Connecting the server " + m_configuration.Name, Array.Empty<object>());

                        // Retries every 5 seconds until a connection succeeds; a stop signal
                        // during the pause ends the thread.
                        while (!TryCreateServerAndInitializeCommunication(out m_server))
                        {
                            _logger.Error(Name + ": Failed to connect the server " + m_configuration.Name, Array.Empty<object>());
                            if (m_stopServerAutoResetEvent.WaitOne(m_reconnectionWaitTime)) return;

                            _logger.Information(Name + ": Connecting the server " + m_configuration.Name, Array.Empty<object>());
                        }
                        HandleDeviceConnection();

                        _logger.Information(Name + ": Server " + m_configuration.Name + " is connected", Array.Empty<object>());

                        // For example, blocks at 200 ms and 300 ms give a shared rate of 100 ms. A
                        // non-positive result means every block was discarded, and the thread
                        // ends.
                        var sharedPollingRateTicks = GetSharedPollingRate();
                        if (sharedPollingRateTicks <= 0)
                        {
                            return;
                        }

                        var sharedPollingRate = TimeSpan.FromTicks(sharedPollingRateTicks);
                        var now = LantariaEnvironment.Instance.Now;

                        // The due-block test below only selects a block when the trigger's tick
                        // count is a multiple of its rate, so the first trigger is taken from
                        // Utils.GetAlignedActivationTime on the shared rate.
                        m_triggerTime = Utils.GetAlignedActivationTime(sharedPollingRate);

                        if (m_stopServerAutoResetEvent.WaitOne(m_triggerTime - now))
                        {
                            return;
                        }

                        // The initial standby state comes from whether any entity controller
                        // reports IsUsed; inside the cycle it is re-evaluated on every iteration.
                        var anyDataProviderEntityIsUsed =
                            m_dataProviderEntityControllersProvider.EntityControllerByEntityIdentifier.Values.Any(
                                e => e.IsUsed);

                        if (anyDataProviderEntityIsUsed)
                        {
                            _logger.Information(Name + ": Server " + m_configuration.Name + " is in standby", Array.Empty<object>());
                        }
                        else
                        {
                            Standby = true;
                        }

                        while (Started)
                        {
                            // The Standby setter only logs a change; acquisition still runs for
                            // every due block regardless.
                            Standby = !m_dataProviderEntityControllersProvider.EntityControllerByEntityIdentifier.Values.Any(e => e.IsUsed);

                            var consumedItems = new List<ILantariaDataItem>();

                            // A block is due when the trigger's tick count is a multiple of its
                            // rate: with a 100 ms shared rate, a 300 ms block runs on every third
                            // trigger and a 200 ms block on every second.
                            foreach (var processingBlockGroup in
                                m_processingBlocksGroups.Where(p => m_triggerTime.Ticks % p.Key.UpdateRate.Ticks == 0))
                            {
                                consumedItems.AddRange(UpdateGroup(processingBlockGroup.Value));
                            }

                            m_dataItemAcquiredPerSecond.IncrementBy(consumedItems.LongCount());


                            // Data is provided on every cycle, even when no block was due and the
                            // item list is empty.
                            var consumedData = new ConsumedData(m_triggerTime, Identifier, DataCreationFlag.StandardRateData);

                            consumedData.AddItems(consumedItems);
                            ProvideData(consumedData);

                            var lastTriggerTime = m_triggerTime;
                            // The next trigger advances one shared period from the previous
                            // trigger rather than from now, so processing time does not shift the
                            // schedule.
                            m_triggerTime += sharedPollingRate;
                            now = LantariaEnvironment.Instance.Now;
                            // With a 100 ms period, finishing 30 ms after the next trigger gives
                            // -30 ms, within tolerance, so the next cycle starts without waiting;
                            // finishing 80 ms after it exceeds 50 ms, so the trigger is realigned
                            // and the missed triggers are skipped.
                            var delayScheduler = m_triggerTime - now;

                            // calculated processing/request/response time exceeded the polling time
                            if (delayScheduler < -m_acceptableDelay)
                            {
                                // this temporarily disables data acquistion for several items until next polling cycle occurs
                                m_triggerTime = Utils.GetAlignedActivationTime(sharedPollingRate, TimeSpan.Zero);
                                // The reported processing time is the period minus the remaining
                                // delay, formatted as a time of day; a 100 ms period with -80 ms
                                // left reports 180 ms.
                                _logger.Warning(Name + ": server " + m_configuration.Name + " exceeds its acquisition cycle. " + string.Format("previous cycle trigger was at {0:hh:mm:ss:ff} ", lastTriggerTime) +
                                                string.Format("previous cycle processing time was {0:hh:mm:ss:ff} ",
                                                    new DateTime((sharedPollingRate - delayScheduler).Ticks)) +
                                                string.Format("next cycle trigger is at {0:hh:mm:ss:ff}", m_triggerTime),
                                                Array.Empty<object>());
                            }
                            else if (Started && delayScheduler > TimeSpan.Zero)
                            {
                                // Sleeps until the next trigger; a stop signal during the sleep
                                // ends the thread.
                                if (m_stopServerAutoResetEvent.WaitOne(delayScheduler))
                                {
                                    return;
                                }
                            }
                        }
                    }
                    catch (System.TimeoutException e)
                    {
                        // A timeout drops the connection: the finally block disposes it and the
                        // outer loop reconnects while Started is true.
                        _logger.Error(e, Name + ": server " + m_configuration.Name + " did not reply to a request in time", Array.Empty<object>());
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, Name + ": server " + m_configuration.Name + " unexpected exception has been thrown", Array.Empty<object>());
                    }
                    finally
                    {
                        try
                        {
                            // Disposal errors are only logged at debug level so that disconnection
                            // handling still runs.
                            m_server?.Dispose();
                        }
                        catch (Exception ex)
                        {
                            _logger.Debug(ex, Name + ": server " + m_configuration.Name + " exception on disposing the communication interface", Array.Empty<object>());
                        }
                        finally
                        {
                            // Disconnection is reported only when m_server is non-null.
                            if (m_server != null)
                            {
                                HandleDeviceDisconnection();
                                _logger.Information(Name + ": server " + m_configuration.Name + " is disconnected", Array.Empty<object>());
                            }

                            // Once nulled, OnStop's later dispose call has no connection left to
                            // act on after the thread has ended.
                            m_server = null;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches anything escaping the loop so the thread ends with a log entry rather
                // than an unhandled exception.
                _logger.Error(e);
            }
        }
    

        /// <summary>
        /// Write-only; it logs only when the value actually changes.
        /// </summary>
        private bool Standby
        {
            set
            {
                if (m_standby == value)
                {
                    return;
                }

                m_standby = value;
                _logger.Information(m_standby ? Name + ": Disabling server on " + Device.Name + " to go in standby mode" : Name + ": Enabling server on " + Device.Name + " to leave standby mode", Array.Empty<object>());
            }
        }

        public override bool Started { get; protected set; }

        #region Private methods

        protected abstract bool TryCreateServerAndInitializeCommunication(out IModbusMaster server);

        /// <summary>
        /// Folds all block rates, in ticks, into their greatest common divisor. A block whose rate
        /// is zero or not a multiple of Constants.MinTimeResolution is removed and the computation
        /// restarts, since the dictionary cannot be changed while it is being enumerated. Returns
        /// -1 when no block remains.
        /// </summary>
        private long GetSharedPollingRate()
        {
            long rate = -1;

            foreach (var block in m_processingBlocksGroups.Keys)
            {
                var rr = block.UpdateRate.Ticks;

                if (rr % ch.AlraBex.Lantaria.Constants.MinTimeResolution.Ticks != 0 || rr == 0)
                {
                    _logger.Error(Name + ": server contains an unsupported polling rate for the processing block " + block.Name + ". " +
                                  "The processing block will be discarded. " + string.Format("Minimum supported polling rate is {0} ms", ch.AlraBex.Lantaria.Constants.MinTimeResolution.Milliseconds), Array.Empty<object>());

                    m_processingBlocksGroups.Remove(block);
                    return GetSharedPollingRate();
                }

                if (rate == -1)
                {
                    rate = rr;
                }
                else
                {
                    rate = GreatestCommonDivisor(rate, rr);
                }
            }

            return rate;
        }

        /// <summary>
        /// Runs every updater of one block, each adding the items it acquired to a list. In
        /// parallel mode each updater gets its own list, keyed by updater, so no list is shared
        /// between threads, and the lists are concatenated afterwards. Any failure is rethrown,
        /// which ends the connection in Run.
        /// </summary>
        private IEnumerable<ILantariaDataItem> UpdateGroup(
            IEnumerable<ModbusGroupUpdater> processingBlockGroupsUpdaters)
        {
            var consumedItems = new List<ILantariaDataItem>();

            if (SupportsParallelsRequests)
            {
                var dictionary = processingBlockGroupsUpdaters.ToDictionary(x => x, y => new List<ILantariaDataItem>());

                Exception threadException=null;
                try
                {
                    Parallel.ForEach(
                        processingBlockGroupsUpdaters,
                        updater =>
                        {
                            updater.Update(dictionary[updater], m_triggerTime, m_server);
                        });
                }
                catch (AggregateException exception)
                {
                    // Flatten merges nested aggregates so one exception carries every inner
                    // failure.
                    threadException = exception.Flatten();
                }
                catch (Exception exception)
                {
                    threadException = exception;
                }

                if (threadException != null) throw threadException;

                return dictionary.Values.SelectMany(x => x).ToList();
            }

            foreach (var processingBlockGroupsUpdater in processingBlockGroupsUpdaters)
            {
                processingBlockGroupsUpdater.Update(consumedItems, m_triggerTime, m_server);
            }

            return consumedItems;
        }

        /// <summary>
        /// Groups a block's active entities by Modbus function and walks them in address order.
        /// When the block requests data in blocks, an entity joins the first group whose IsInRange
        /// accepts it; otherwise, or when none accepts it, it starts a new group. Entities without
        /// a controller are logged and skipped. One updater is created per function.
        /// </summary>
        private IEnumerable<ModbusGroupUpdater> CreateGroups(
            ModbusDevice modbusServer,
            ModbusConfiguration.ModbusProcessingBlock processingBlock)
        {
            var functionsEntities = processingBlock.Entities
                .Where(e => e.IsActive)
                .GroupBy(e => e.Function);

            var functionsEntitiesBlockGroups =
                new Dictionary<ModbusFunction, List<ModbusRegisterGroup>>();

            foreach (var functionsEntity in functionsEntities)
            {
                functionsEntitiesBlockGroups.Add(functionsEntity.Key, new List<ModbusRegisterGroup>());

                foreach (var modbusDataEntity in functionsEntity.OrderBy(e => e.Address))
                {
                    if (m_dataProviderEntityControllersProvider.TryGetEntityController(modbusDataEntity.Identifier,
                        out var dataProviderEntityController))
                    {
                        var blockGroup =
                            functionsEntitiesBlockGroups[functionsEntity.Key].FirstOrDefault(pg =>
                                pg.IsInRange(modbusDataEntity));

                        if (blockGroup == null || !processingBlock.RequestDataInBlock)
                        {
                            functionsEntitiesBlockGroups[functionsEntity.Key].Add(
                                new ModbusRegisterGroup(
                                    modbusDataEntity, dataProviderEntityController));
                        }
                        else
                        {
                            blockGroup.AddEntity(modbusDataEntity, dataProviderEntityController);
                        }
                    }
                    else
                    {
                        _logger.Error(Name + ": Cannot map a device entity to one can be used, for entity: " +
                                      modbusDataEntity.Name, Array.Empty<object>());
                    }
                }
            }

            return functionsEntitiesBlockGroups.Select(blockGroup =>
                new ModbusGroupUpdater(modbusServer, blockGroup.Value)).ToArray();
        }


        /// <summary>
        /// Euclid's algorithm by repeated remainder: for 300 and 200 the quotient is 1 and the
        /// remainder 100, then 200 and 100 leave 0, so 100 is returned.
        /// </summary>
        private static long GreatestCommonDivisor(long divisor, long remainder)
        {
            if (remainder == 0L)
            {
                return divisor;
            }

            var quotient = Math.Abs(divisor / remainder);
            var newRemainder = divisor - remainder * quotient;
            return GreatestCommonDivisor(remainder, newRemainder);
        }
        #endregion
    }

}
