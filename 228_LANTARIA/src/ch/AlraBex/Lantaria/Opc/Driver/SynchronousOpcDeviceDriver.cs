using System;
using System.Collections.Generic;
using System.Linq;
using OPCDA.NET;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Opc;
using OPC.Common;
using System.Threading;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;

namespace ch.AlraBex.Lantaria.Opc.Driver
{
    /// <summary>
    /// This class implements a synchronous ( query-based ) OPC device driver. Please note the naming convention that 
    /// the synchronous driver corresponds to the OPC asynchronous mode. So the OPC clients ask the server to read the values 
    /// and return synchronously to their request.
    /// </summary>
    public class SynchronousOpcDeviceDriver : DeviceDriver
    {
        /// <summary>
        /// The name of the device
        /// </summary>
        internal const string NAME = "Synchronous Opc Device Driver";


        #region Attributes

        private static readonly Logger _logger = LoggerProvider.GetLogger(NAME);
        private readonly IOpcDevice m_opcDeviceConfiguration;
        private readonly object m_acquisitionWaitingLock = new object();
        private readonly object m_sync = new object();
        private OpcServer m_server;
        private readonly OPC.Common.Host m_opcHost;
        private readonly List<SynchronousOpcServerGroupFactory> m_opcServerGroupFactories = new List<SynchronousOpcServerGroupFactory>();
        private Thread m_workerThread;
        private readonly IPerformanceCounter m_dataItemAcquiredPerSecond;
        private readonly TimeSpan m_reconnectionWaitTime = TimeSpan.FromSeconds(5);
        private IDataProviderEntityControllersProvider m_dataProviderEntityControllersProvider;
        #endregion

        #region Properties        
        /// <summary>
        /// Get the name
        /// </summary>
        public override string Name
        {
            get { return NAME; }
        }

        public override bool Started { get; protected set; }

        public override TimeSpan DefaultMinimumUpdateRate
        {
            get
            {
                return TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Gets or sets the minimum update rate.
        /// For the time being, this is done in OPC client driver ( and not in OPC server ... ).
        /// </summary>
        public override TimeSpan MinimumUpdateRate { get; protected set; } = TimeSpan.Zero;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of type <see cref="SynchronousOpcDeviceDriver"/>
        /// </summary>                
        public SynchronousOpcDeviceDriver(IDevice opcDeviceConfiguration, string serverInstanceName, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService) : base(opcDeviceConfiguration, alarmEvaluatorFactoryService)
        {
            if (opcDeviceConfiguration == null)
            {
                throw new ArgumentNullException(nameof(opcDeviceConfiguration));
            }

            // Has to come before the counter instance is created at the end of this constructor,
            // whose name is built from the pattern that uses this value.
            PerformanceCounters.Initialize(serverInstanceName);
                        
            m_opcDeviceConfiguration = opcDeviceConfiguration as IOpcDevice;

            if (m_opcDeviceConfiguration == null)
            {
                throw new NotSupportedException("The current device type '" + opcDeviceConfiguration.DeviceType.Name + "' is not supported by this driver.");
            }

            var host = new OPC.Common.Host
            {
                HostName = m_opcDeviceConfiguration.HostNameOrAddress,
                Domain = m_opcDeviceConfiguration.UserDomain ,
                UserName = m_opcDeviceConfiguration.UserName,
                Password = m_opcDeviceConfiguration.UserPassword
            };


            m_opcHost = host;


            // Group opc configuration by data acquisition period
            var processingBlockGroup = m_opcDeviceConfiguration.ProcessingBlocks.Where(p => p.IsActive && p.Entities.Any(e => e.IsActive))
                                                                                .GroupBy(p => p.SynchronousUpdateRate);

            // One factory per distinct pair of update rate and read mode, e.g. two blocks at 1 s
            // and one at 5 s, all in one mode, give two factories.
            foreach(IGrouping<TimeSpan, OpcProcessingBlock> grp in processingBlockGroup)
            {
                // Group processing block by read mode
                var modeGroup = grp.GroupBy( p=> p.ReadMode );
                foreach ( IGrouping<OpcReadMode, OpcProcessingBlock> mode in modeGroup )
                {
                    m_opcServerGroupFactories.Add(new SynchronousOpcServerGroupFactory(m_opcDeviceConfiguration, mode, grp.Key));
                }
            }

            // Throwing here rather than at start means a driver with nothing to read can never be
            // constructed.
            if (!m_opcServerGroupFactories.Any())
            {
                throw new ArgumentException("The device driver needs to have at least one server group associated to its configuration!");
            }

            m_dataItemAcquiredPerSecond = PerformanceCounters.CounterCreator.CreateCounterInstance(PerformanceCounters.DATA_ITEM_ACQUIRED_PER_SECOND, String.Format(PerformanceCounters.CounterInstanceNamePattern, opcDeviceConfiguration.Name));
        }

        #endregion

        #region Methods

        /// <summary>
        /// Checks connection OPC server
        /// </summary>
        public override bool CheckConnection()
        {
            // First check if device driver/service is connected.
            if ( IsConnected )
            {
                return true;
            }

            // Try to connect, if it succeeds, it means that connection is possible, if not, return false.
            // A probe server of its own is used, so the worker's server is left untouched.
            var server = new OpcServer();
            try
            {
                server.Connect(m_opcHost, m_opcDeviceConfiguration.OpcServerName);
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (server.isConnectedDA)
                {
                    server.Disconnect();
                }
            }
        }

        /// <summary>
        /// Start OPC connection and fetch data
        /// </summary>
        /// <exception cref="InvalidOperationException"/>
        protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        {
            // Assigned before the start check, so a second start call replaces the provider even
            // though it then throws.
            m_dataProviderEntityControllersProvider = dataProviderEntityControllersProvider;

            lock( m_sync )
            {
                if ( Started )
                {
                    throw new InvalidOperationException( m_opcDeviceConfiguration.OpcServerName + ":OPC device already started!" );
                }

                Started = true;

                m_workerThread = new Thread( Run )
                {
                    Name = "Opc Device " + m_opcDeviceConfiguration.OpcServerName + " Driver"
                };

                m_workerThread.Start();
            }
        }

        /// <summary>
        /// Closes driver... the device driver must be stopped before disposing it
        /// </summary>
        /// <exception cref="InvalidOperationException"/>
        protected override void OnStop()
        {
            
            // The same lock as start, so stop cannot interleave with start or dispose.
            lock( m_sync )
            {
                if ( !Started )
                {
                    throw new InvalidOperationException( m_opcDeviceConfiguration.OpcServerName + ":OPC device already stopped ..." );                    
                }

                Started = false;

                // Wakes the worker if it is waiting for the next acquisition, so it sees Started
                // is false at once instead of sleeping out the interval.
                lock( m_acquisitionWaitingLock )
                {
                    Monitor.PulseAll( m_acquisitionWaitingLock );
                }

                // Wait until the worker thread finishes its job ( to not abruptly stop the OPC connection )
                m_workerThread.Join();
            }
        }

        /// <summary>
        /// Disposes this instance of the driver
        /// </summary>
        protected override void OnDispose()
        {
            lock( m_sync )
            {
                if ( Started )
                {
                    base.Stop();
                }
            }
        }


        /// <summary>
        /// Outer loop reconnects after any failure; the inner loop reads until stop or an error.
        /// Each pass ends with disconnect and group disposal.
        /// </summary>
        private void Run()
        {
            try
            {
                while (Started)
                {
                    IEnumerable<SynchronousOpcServerGroup> opcServerGroups = null;
                    try
                    {
                        // Connects to the OPC server and starts the file system watchers
                        ConnectToOpcServer();

                        opcServerGroups = CreateOpcServerGroups();

                        while (Started)
                        {
                            var now = LantariaEnvironment.Instance.Now;

                            // Compute the time interval that we need to wait until the next update needs to occurs.
                            var timeToWaitUntilNextDataAcquisition = opcServerGroups.Select(g => g.GetTimeUntilNextUpdate(now)).Min();

                            if (timeToWaitUntilNextDataAcquisition > TimeSpan.Zero)
                            {
                                lock (m_acquisitionWaitingLock)
                                {
                                    // Wait until the next acquisition occurs or until we receive a pulse ( which means that we have to close the connections ASAP )
                                    Monitor.Wait(m_acquisitionWaitingLock, timeToWaitUntilNextDataAcquisition);
                                }

                                if (!Started)
                                {
                                    break;
                                }
                            }

                            var dataItems = new List<ILantariaDataItem>();

                            // Create the acquisition of the next group that was to be performed ( may have been > 0 ) 
                            // and create the acquisition of the groups that have no time to wait ( update = 0 + few milliseconds, aka OPC diffusion )
                            foreach (var group in opcServerGroups.Where(g => g.LastComputedTimeUntilNextUpdate == timeToWaitUntilNextDataAcquisition))
                            {
                                dataItems.AddRange(group.CreateDataItems());
                                // Uses the time taken before the wait, so the next slot is
                                // scheduled from that instant rather than from when the read
                                // finished.
                                group.ComputeNextUpdateTime(now);
                            }

                            if (dataItems.Count > 0)
                            {
                                m_dataItemAcquiredPerSecond.IncrementBy(dataItems.LongCount());

                                // Provide data, together with time stamps
                                foreach (var dataItemGroupsByTime in dataItems.GroupBy(d => d.TimeStamp).OrderBy(d => d.Key))
                                {
                                    var consumedData = new ConsumedData(dataItemGroupsByTime.Key, Identifier, DataCreationFlag.StandardRateData);

                                    consumedData.AddItems(dataItemGroupsByTime.ToArray());

                                    ProvideData(consumedData);
                                }
                            }
                        }
                    }
                    catch (ApplicationException ex)
                    {
                        // Already logged
                        _logger.Error(ex, ex.Message);
                        // The sleep ignores stop, so a stop request may wait up to this delay for
                        // the worker to leave.
                        Thread.Sleep(m_reconnectionWaitTime);
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, Name + " could not acquire data from OPC server '" + m_opcDeviceConfiguration.OpcServerName + "' => Will reconnect ...");                        
                        Thread.Sleep(m_reconnectionWaitTime);
                    }
                    finally
                    {
                        // Runs on success, failure and stop alike; groups may be null when
                        // connecting failed before they were created.
                        DisconnectOpcServer();
                        RemoveOpcServerGroups(opcServerGroups);
                    }
                }

            }
            catch ( Exception ex )
            {
                _logger.Error(ex);
            }
        }

        private static void RemoveOpcServerGroups(IEnumerable<SynchronousOpcServerGroup> groups)
        {
            if (groups == null)
            {
                return;
            }

            // A failure disposing one group is logged and skipped so the remaining groups are
            // still released.
            foreach (var group in groups)
            {
                try
                {
                    group.Dispose();
                }
                catch (Exception ex)
                {
                    _logger.Debug(ex, $"{nameof( RemoveOpcServerGroups )}[{0}]: Couldn't remove opc group '{{0}}'", group.GroupName );
                }
            }
        }

        /// <summary>
        /// Disconncts from OPC server
        /// </summary>
        private void DisconnectOpcServer()
        {
            try
            {
                // Guarded so a never-connected or already-dropped server is not asked to
                // disconnect.
                if (m_server != null && m_server.isConnectedDA)
                {
                    _logger.Information(Name + " => Disconnects from OPC server '" + m_opcDeviceConfiguration.OpcServerName + "' ...");
                    m_server.Disconnect();
                }
            }
            catch( Exception ex )
            {
                _logger.Debug(ex, Name + " => Error on disconnect from '" + m_opcDeviceConfiguration.OpcServerName + "' => may be already disconnected ...");
            }

            _logger.Information(Name + " => Disconnected from OPC server '" + m_opcDeviceConfiguration.OpcServerName + "' ...");
            // Cleared even if disconnect threw, so the next connect always starts with a fresh
            // server object.
            m_server = null;

            HandleDeviceDisconnection();
        }

        private IEnumerable<SynchronousOpcServerGroup> CreateOpcServerGroups()
        {
            // Materialized with ToArray so the groups are created once; the caller enumerates them
            // many times per loop.
            var groups = m_opcServerGroupFactories.Select(factory => factory.CreateOpcGroup(m_server, m_dataProviderEntityControllersProvider.EntityControllerByEntityIdentifier)).ToArray();

            _logger.Information(Name + " => Create groups on OPC server '" + m_opcDeviceConfiguration.OpcServerName + "', performs initial read and builds file system watcher(s) if any configured ...");

            var now = LantariaEnvironment.Instance.Now;

            foreach ( var group in groups )
            {
                // All groups share one start time, so their first schedules line up from the same
                // instant.
                group.InitializeDataAcquisition(now);
            }

            return groups;
        }

        /// <summary>
        /// Connects to the OPC server
        /// </summary>
        private void ConnectToOpcServer()
        {
            _logger.Information(Name + " => Creates new OPC server instance and connects to server '" + m_opcDeviceConfiguration.OpcServerName + "' ...");

            // A new instance on every connect; the previous one was cleared by the disconnect that
            // ran before.
            m_server = new OpcServer();


            try
            {
                m_server.Connect(m_opcHost, m_opcDeviceConfiguration.OpcServerName);
            }
            catch(Exception ex)
            {
                _logger.Error(Name + " => Couldn't connect to OPC server '" + m_opcDeviceConfiguration.OpcServerName + "' ...", ex);
                // Wrapped so the run loop can tell an already-logged connect failure from other
                // errors.
                throw new ApplicationException(Name + " => Couldn't connect to OPC server '" + m_opcDeviceConfiguration.OpcServerName + "' ...", ex);
            }
            
            _logger.Information(Name + " => Connected to OPC server '" + m_opcDeviceConfiguration.OpcServerName + "' ...");

            HandleDeviceConnection();
        }

        #endregion
    }
}
