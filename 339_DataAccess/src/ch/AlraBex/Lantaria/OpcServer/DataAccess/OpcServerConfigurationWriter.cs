/*
 * Stores new OPC server configurations as numbered revisions and maintains the version_info row.
 * SetConfiguration finds the current highest revision through the shared lookup, takes the next
 * number, and hands off to WriteConfiguration. WriteConfiguration serializes the object into a
 * byte blob and inserts it along with the current UTC time in ticks. Each database step uses a
 * fresh connection from the factory, opened and closed inside the instance lock. No code here
 * updates or deletes earlier revisions, so the configuration table gains one row per call.
 */
using System.Data;
using System.Data.SQLite;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.OpcServer.DataAccess.SQLite;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;

namespace ch.AlraBex.Lantaria.OpcServer.DataAccess
{
    public class OpcServerConfigurationWriter
    {
        private readonly Func<SQLiteConnectionWrapper> _getConnectionWrapper;

        private readonly object _connectionLock = new object();

        public OpcServerConfigurationWriter(Func<SQLiteConnectionWrapper> connectionWrapper)
        {
            _getConnectionWrapper = connectionWrapper;
        }

        /// <summary>
        /// Revision numbering follows the stored maximum: if the highest revision is 4, the new row
        /// gets 5, and an empty table gets revision 0.
        /// </summary>
        public void SetConfiguration(OpcServerConfiguration opcServerConfiguration)
        {
            int? currentConfigurationRevision;
            lock (_connectionLock)
            {
                using (var connectionWrapper = _getConnectionWrapper())
                {
                    currentConfigurationRevision = OpcServerConfigurationAccess.GetHighestConfigurationRevision(connectionWrapper.SQLiteConnection, _logger);
                }
            }

            if (currentConfigurationRevision.HasValue)
            {
                currentConfigurationRevision += 1;
            }
            else
            {
                currentConfigurationRevision = 0;
            }

            // Taken in UTC so the stored ticks match the UTC kind the reader assigns when it
            // rebuilds the time.
            var configurationDateTime = DateTime.UtcNow;

            WriteConfiguration(currentConfigurationRevision.Value, opcServerConfiguration, configurationDateTime);
        }


        /// <summary>
        /// Updates the row with id 1 when the table holds exactly one row, and otherwise inserts a
        /// row with id 1.
        /// </summary>
        public void SetVersionInfo(Version version)
        {
            lock (_connectionLock)
            {
                using (var connectionWrapper = _getConnectionWrapper())
                {
                    try
                    {
                        connectionWrapper.SQLiteConnection.Open();
                        // The serializable transaction keeps the count check and the write that
                        // follows as one unit. If Commit is not reached, disposing the transaction
                        // rolls the change back.
                        using (var transaction = connectionWrapper.SQLiteConnection.BeginTransaction(IsolationLevel.Serializable))
                        {
                            using (var command = connectionWrapper.SQLiteConnection.CreateCommand())
                            {
                                command.CommandText = @"SELECT COUNT(*) FROM `version_info`;";
                                if ((long)command.ExecuteScalar() == 1)
                                {
                                    command.CommandText = @"UPDATE `version_info` SET `major`=@major, `minor`=@minor, `update_date`=@update_date WHERE `id`=1;";
                                    command.Parameters.Clear();
                                    command.Parameters.AddWithValue("major", version.Major);
                                    command.Parameters.AddWithValue("minor", version.Minor);
                                    // The date is stored as text in the current culture's general
                                    // "G" format, unlike the tick values used in the configuration
                                    // table.
                                    command.Parameters.AddWithValue("update_date", DateTime.UtcNow.ToString("G"));
                                    command.ExecuteNonQuery();
                                }
                                else
                                {
                                    command.CommandText = @"INSERT INTO `version_info` (`id`, `major`, `minor`, `update_date`) VALUES (1, @major, @minor, @update_date);";
                                    command.Parameters.Clear();
                                    command.Parameters.AddWithValue("major", version.Major);
                                    command.Parameters.AddWithValue("minor", version.Minor);
                                    command.Parameters.AddWithValue("update_date", DateTime.UtcNow.ToString("G"));
                                    command.ExecuteNonQuery();
                                }

                                transaction.Commit();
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

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcServerConfigurationWriter));

        private void WriteConfiguration(int revision, OpcServerConfiguration configuration, DateTime configurationDateTime)
        {
            byte[] data;
            using (var memoryStream = new MemoryStream())
            {
                 // Casting to dynamic makes the Save overload get chosen at run time from the
                 // object's actual type.
                 ConfigurationPersistanceManager.Instance.Save(memoryStream, (dynamic)configuration);
                 // Serialization finishes before the lock is taken, so only the insert itself runs
                 // under the lock.
                 data = memoryStream.ToArray();
            }

            lock (_connectionLock)
            {
                using (var connectionWrapper = _getConnectionWrapper())
                {
                    try
                    {
                        connectionWrapper.SQLiteConnection.Open();
                        using (var command = connectionWrapper.SQLiteConnection.CreateCommand())
                        {
                            command.CommandText = @"INSERT INTO `configuration` (`revision`, `data`, `configuration_time_date_tics`) VALUES(@revision, @data, @dateTimeBinary);";
                            command.Parameters.AddWithValue("revision", revision);
                            command.Parameters.AddWithValue("data", data);
                            // Stores UTC ticks. ToUniversalTime leaves a value that is already UTC
                            // unchanged, so the reader's DateTimeKind.Utc rebuild gives back the
                            // same instant.
                            command.Parameters.AddWithValue("dateTimeBinary",  configurationDateTime.ToUniversalTime().Ticks);
                            command.ExecuteNonQuery();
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
    }
}
