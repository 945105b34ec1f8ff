/*
 * Reads the newest stored OPC server configuration and the database schema version from SQLite,
 * and can poll in the background for new configuration revisions. Every operation takes a fresh
 * connection from the factory under an instance lock, opens it and closes it in a finally block.
 * GetConfiguration asks the shared lookup for the highest revision, then deserializes the blob in
 * that row. StartMonitoring launches a thread that repeats the lookup at the given rate and raises
 * ConfigurationChanged when the revision differs from the previous poll. StopMonitoring clears the
 * flag and cancels the token so the waiting loop wakes up.
 */
using System.Data;
using System.Data.SQLite;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.OpcServer.DataAccess.SQLite;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.OpcServer.DataAccess
{
    public class OpcServerConfigurationReader : IOpcServerConfigurationReader
    {
        private readonly Func<SQLiteConnectionWrapper> _getConnectionWrapper;

        private MonitoredThread _configurationMonitor;
        private bool _isMonitoring;
        private TimeSpan _monitorCheckRate;
        private CancellationTokenSource _monitoringCancellationTokenSource;

        public event EventHandler<IOpcServerConfigurationReader, EventArgs> ConfigurationChanged;

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcServerConfigurationReader));

        /// <summary>
        /// Serializes this instance's use of connections. GetConfiguration calls ReadConfiguration
        /// while already holding this lock, which works because Monitor locks are re-entrant on the
        /// same thread.
        /// </summary>
        private readonly object _connectionLock = new object();

        public OpcServerConfigurationReader(Func<SQLiteConnectionWrapper> getConnectionWrapper)
        {
            _getConnectionWrapper = getConnectionWrapper;
        }

        public OpcServerConfiguration GetConfiguration()
        {
            lock (_connectionLock)
            {
                using (var connectionWrapper = _getConnectionWrapper())
                {
                    var revision = OpcServerConfigurationAccess.GetHighestConfigurationRevision(connectionWrapper.SQLiteConnection, _logger);
                    // A null revision means the configuration table is empty, so null is returned
                    // without reading. The stored time is discarded here.
                    return revision.HasValue ? ReadConfiguration(revision.Value, out var dateTime) : null;
                }
            }
        }

        public Version GetVersionInfo()
        {
            lock (_connectionLock)
            {
                using (var connectionWrapper = _getConnectionWrapper())
                {
                    try
                    {
                        connectionWrapper.SQLiteConnection.Open();
                        using (var command = connectionWrapper.SQLiteConnection.CreateCommand())
                        {
                            // Packs major and minor into one number, with major shifted left by 8
                            // bits, so the row with the highest version is chosen. For example,
                            // 2.0 gives 512 and 1.5 gives 261.
                            command.CommandText = "SELECT * FROM `version_info` WHERE `major`<<8|`minor`= (SELECT MAX(`major`<<8|`minor`) FROM version_info);";
                            using (var reader = command.ExecuteReader(CommandBehavior.SingleRow))
                            {
                                // The result of Read is not checked, so on an empty version_info
                                // table the column access below throws. The manager's constructor
                                // wraps that failure in an ArgumentException.
                                reader.Read();
                                return new Version((int)reader["major"], (int)reader["minor"]);
                            }
                        }
                    }
                    finally
                    {
                        connectionWrapper.SQLiteConnection.Close();
                    }
                }
            }
        }

        public void StartMonitoring(TimeSpan checkRate)
        {
            // Any earlier monitor state is stopped, and its token source is disposed, before the
            // new state is set up.
            StopMonitoring();
            _monitorCheckRate = checkRate;
            _isMonitoring = true;
            _monitoringCancellationTokenSource = new CancellationTokenSource();
            // The flag, rate and token source must all be set before the thread starts, because
            // the loop reads them right away.
            _configurationMonitor = new MonitoredThread(MonitorConfiguration, "Configuration monitor", false);
            _configurationMonitor.Thread.Start();
        }

        public void StopMonitoring()
        {
            _isMonitoring = false;
            // Cancelling signals the token's wait handle. This wakes the monitor thread from its
            // sleep so it can see the cleared flag without waiting out the whole check rate.
            _monitoringCancellationTokenSource?.Cancel();
            _monitoringCancellationTokenSource?.Dispose();
            _monitoringCancellationTokenSource = null;
        }

        /// <summary>
        /// Returns null and a default time when no row has this revision or the blob loads as null.
        /// Otherwise it returns the configuration together with its stored time as a UTC DateTime.
        /// </summary>
        private OpcServerConfiguration ReadConfiguration(int revision, out DateTime configurationDateTime)
        {
            lock (_connectionLock)
            {
                using (var connectionWrapper = _getConnectionWrapper())
                {
                    try
                    {
                        connectionWrapper.SQLiteConnection.Open();
                        using (var command = connectionWrapper.SQLiteConnection.CreateCommand())
                        {
                            command.CommandText = "SELECT `data`, `configuration_time_date_tics` FROM `configuration` WHERE `revision`=@revision;";
                            command.Parameters.AddWithValue("revision", revision);

                            using (var reader = command.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    using (var memoryStream = new MemoryStream())
                                    {
                                        ReadBytes(reader, memoryStream);

                                        // Loading works on the buffered copy, which ReadBytes has
                                        // already rewound to its start.
                                        var configuration = ConfigurationPersistanceManager.Instance.Load<OpcServerConfiguration>(memoryStream, out var validSchema, true, true);
                                        if (configuration != null)
                                        {
                                            // Column 1 holds the UTC ticks the writer stored, so
                                            // the time is rebuilt with DateTimeKind.Utc.
                                            var binaryDateTime = reader.GetInt64(1);
                                            configurationDateTime = new DateTime(binaryDateTime, DateTimeKind.Utc);
                                            return configuration;
                                        }
                                    }
                                }

                                configurationDateTime = default;
                                return null;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                        throw;
                    }
                    finally
                    {
                        connectionWrapper.SQLiteConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the blob in column 0 into the stream in 2048-byte pieces, moving the offset
        /// forward by whatever each GetBytes call returned until it returns 0. For example, a
        /// 5000-byte blob takes reads of 2048, 2048 and 904. The stream is then rewound so the
        /// caller reads it from the start.
        /// </summary>
        private static void ReadBytes(SQLiteDataReader reader, MemoryStream stream)
        {
            const int chunkSize = 2048;
            var buffer = new byte[chunkSize];
            long nBytesRead;
            var offset = 0L;
            while ((nBytesRead = reader.GetBytes(0, offset, buffer, 0, buffer.Length)) > 0)
            {
                stream.Write(buffer, 0, (int)nBytesRead);
                offset += nBytesRead;
            }

            stream.Seek(0, SeekOrigin.Begin);
        }

        /// <summary>
        /// The first poll only records a baseline, so no event fires at startup. Each later poll
        /// fires when the highest revision differs from the last one, including a change to or from
        /// an empty table, where the revision is null.
        /// </summary>
        private void MonitorConfiguration()
        {
            int? previousConfigurationRevision = null;
            var isFirstLoop = true;
            while (_isMonitoring)
            {
                lock (_connectionLock)
                {
                    using (var connectionWrapper = _getConnectionWrapper())
                    {
                        var revision = OpcServerConfigurationAccess.GetHighestConfigurationRevision(
                            connectionWrapper.SQLiteConnection,
                            _logger);
                        if (!isFirstLoop)
                        {
                            if (previousConfigurationRevision != revision)
                            {
                                // Raised on the monitor thread while _connectionLock is still
                                // held. A handler that calls back into this reader on the same
                                // thread simply re-enters the lock.
                                ConfigurationChanged?.Invoke(this, EventArgs.Empty);
                            }
                        }

                        isFirstLoop = false;
                        previousConfigurationRevision = revision;
                    }
                }

                // Sleeps for the check rate, or returns early once the token is cancelled.
                _monitoringCancellationTokenSource.Token.WaitHandle.WaitOne(_monitorCheckRate);
            }
        }
    }
}
