/*
 * Stores configurations as serialized text in the LantariaConfigurations table, with each row
 * keyed by an integer id and a revision. WriteConfiguration serializes the object and derives the
 * integer id. It then upserts: a count query decides between UPDATE and INSERT. The static
 * WriteConfigurationString runs the same upsert on text that is already serialized.
 * DeleteConfiguration removes rows by revision alone. The gateway methods throw
 * NotSupportedException.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using iAnywhere.Data.SQLAnywhere;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class DatabaseConfigurationWriter : IDatabaseConfigurationWriter
    {
        // logger
        private static readonly Logger _logger = LoggerProvider.GetLogger("DatabaseConfigurationWriter");

        private readonly SAConnection m_connection;

        /// <summary>
        /// The ? placeholders bind by position, so parameters must be added in this column order:
        /// Id, Revision, Configuration, ActivationDateTime, DeactivationDateTime, Status,
        /// LastModification.
        /// </summary>
        private const string SQL_INSERT_CONFIGURATION =
            @"INSERT INTO LantariaConfigurations (Id, Revision, Configuration, ActivationDateTime, DeactivationDateTime, Status, LastModification) VALUES (?,?,?,?,?,?,?)";

        /// <summary>
        /// The SET values come first and Id and Revision come last for the WHERE clause, and
        /// UpdateConfiguration adds its parameters in exactly that order.
        /// </summary>
        private const string SQL_UPDATE_CONFIGURATION =
            @"UPDATE LantariaConfigurations SET Configuration = ?, ActivationDateTime = ?, DeactivationDateTime =?, Status =?, LastModification=? WHERE Id = ? AND Revision =?";

        /// <summary>
        /// Matches on Revision only, so every row with that revision is deleted, whatever its Id.
        /// </summary>
        private const string SQL_DELETE_CONFIGURATION_WITH_REVISION =
            @"DELETE FROM LantariaConfigurations WHERE Revision = ?";

        /// <summary>
        /// Returns how many rows have this Id and Revision; ConfigExists treats any count above
        /// zero as existing.
        /// </summary>
        private const string SQL_CHECK_CONFIG_EXISTS = "SELECT Count(Id) FROM LantariaConfigurations WHERE Id = ? AND Revision =?";

        /// <summary>
        /// ADO.NET command timeouts are given in seconds, so every command here may run for up to
        /// ten minutes.
        /// </summary>
        private const int DEFAULT_COMMAND_TIMEOUT = 600;

        public DatabaseConfigurationWriter(SAConnection connection)
        {
            m_connection = connection;
        }

        public void WriteConfiguration(LantariaConfiguration configuration)
        {
            string stringConfig;
            // The configuration is serialized into memory so it can be stored in the text column.
            using (var ms = new MemoryStream())
            {
                //convert configuration to string format
                ConfigurationPersistanceManager.Instance.Save(ms, configuration, true);
                // ReadToEnd reads from the current position, so the stream is rewound after Save
                // has written to it.
                ms.Position = 0;
                // The serialized bytes are decoded as UTF-8.
                var sr = new StreamReader(ms, Encoding.UTF8);
                stringConfig = sr.ReadToEnd();
            }

            // The row key is the integer from RetrieveRootId, not the configuration's own Id.
            var integerId = IntegerToGuidHelper.RetrieveRootId(configuration.Id);

            //check if configRevision already exist
            if (ConfigExists(m_connection, integerId, configuration.Revision))
            {
                //update row
                UpdateConfiguration(m_connection, integerId, configuration.Revision, configuration.ActivationDate, configuration.DeactivationDate, configuration.LastModification,
                    configuration.Status, stringConfig);
            }
            else
            {
                //create a new row
                InsertConfiguration(m_connection, integerId, configuration.Revision, configuration.ActivationDate, configuration.DeactivationDate, configuration.LastModification, configuration.Status, stringConfig);
            }

            _logger.Debug("Configuration saved to database", new object[0]);
        }

        /// <summary>
        /// Static, so code that holds only a connection and pre-serialized text can store a
        /// configuration without creating a writer.
        /// </summary>
        public static void WriteConfigurationString(SAConnection connection, int id, int revision,
            DateTime activationDate, DateTime deactivationDate, DateTime lastModification, ConfigurationStatus status, string stringConfig)
        {
            //check if configRevision already exist
            if (ConfigExists(connection, id, revision))
            {
                //update row
                UpdateConfiguration(connection, id, revision, activationDate, deactivationDate,lastModification, status,
                    stringConfig);
            }
            else
            {
                //create a new row
                InsertConfiguration(connection, id, revision, activationDate, deactivationDate, lastModification, status, stringConfig);
            }

            _logger.Debug("Configuration saved to database", new object[0]);
        }

        public void DeleteConfiguration(int revision)
        {
            _logger.Debug("Enter", new object[0]);
            // Deleting a revision that has no rows simply affects nothing, and nothing is
            // reported.
            using (var dbCommand = m_connection.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
                dbCommand.CommandText = SQL_DELETE_CONFIGURATION_WITH_REVISION;
                // Binding is by position, so the parameter name does not matter; the value is set
                // through index 0 below.
                dbCommand.Parameters.Add("@revision", SADbType.Integer);
                // Prepare runs after the parameter types are declared and before values are
                // assigned.
                dbCommand.Prepare();

                dbCommand.Parameters[0].Value = revision;

                // The result of ExecuteScalar is ignored, so the number of deleted rows is not
                // checked.
                dbCommand.ExecuteScalar();
            }

            _logger.Debug("Exit", new object[0]);
        }

        public void WriteGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier,
            LantariaConfiguration configuration)
        {
            // Gateway configurations are not handled by this writer.
            throw new NotSupportedException();
        }

        public bool TryRemoveGatewayConfiguration(LantariaConfigurationIdentifier configurationIdentifier, int revision)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Decides between update and insert for the upsert; it runs as a separate statement before
        /// the write.
        /// </summary>
        private static bool ConfigExists(SAConnection connection, int id, int revision)
        {
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
                dbCommand.CommandText = SQL_CHECK_CONFIG_EXISTS;
                dbCommand.Parameters.Add("@Id", SADbType.Integer);
                dbCommand.Parameters.Add("@Revision", SADbType.Integer);
                dbCommand.Prepare();

                dbCommand.Parameters[0].Value = id;
                dbCommand.Parameters[1].Value = revision;

                // The count comes back boxed, and the cast to int expects the provider to return
                // an int.
                return (int) dbCommand.ExecuteScalar() > 0;
            }
        }

        private static void InsertConfiguration(SAConnection connection, int id, int revision,
            DateTime activationDate, DateTime deactivationDate, DateTime lastModification, ConfigurationStatus status, string stringConfig)
        {
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
                dbCommand.CommandText = SQL_INSERT_CONFIGURATION;
                dbCommand.Parameters.Add("@Id", SADbType.Integer);
                dbCommand.Parameters.Add("@Revision", SADbType.Integer);
                dbCommand.Parameters.Add("@ConfigurationsString", SADbType.LongVarchar);
                dbCommand.Parameters.Add("@ActivationDateTime", SADbType.DateTime);
                dbCommand.Parameters.Add("@DeactivationDateTime", SADbType.DateTime);
                // Status is declared TinyInt, and the enum is stored as its integer value.
                dbCommand.Parameters.Add("@Status", SADbType.TinyInt);
                dbCommand.Parameters.Add("@LastModification", SADbType.DateTime);
                dbCommand.Prepare();

                dbCommand.Parameters[0].Value = id;
                dbCommand.Parameters[1].Value = revision;
                dbCommand.Parameters[2].Value = stringConfig;
                dbCommand.Parameters[3].Value = activationDate;
                dbCommand.Parameters[4].Value = deactivationDate;
                dbCommand.Parameters[5].Value = (int) status;
                dbCommand.Parameters[6].Value = lastModification;

                // When no row is inserted, the failure is only logged; nothing is thrown.
                if (dbCommand.ExecuteNonQuery() == 0)
                {
                    _logger.Error("Configuration NOT saved to database", new object[0]);
                }
            }
        }

        private static void UpdateConfiguration(SAConnection connection, int id, int revision,
            DateTime activationDate, DateTime deactivationDate, DateTime lastModification, ConfigurationStatus status,
            string stringConfig)
        {
            using (var dbCommand = connection.CreateCommand())
            {
                dbCommand.CommandType = CommandType.Text;
                dbCommand.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
                dbCommand.CommandText = SQL_UPDATE_CONFIGURATION;
                dbCommand.Parameters.Add("@ConfigurationsString", SADbType.LongVarchar);
                dbCommand.Parameters.Add("@ActivationDateTime", SADbType.DateTime);
                dbCommand.Parameters.Add("@DeactivationDateTime", SADbType.DateTime);
                dbCommand.Parameters.Add("@Status", SADbType.TinyInt);
                dbCommand.Parameters.Add("@LastModification", SADbType.DateTime);
                dbCommand.Parameters.Add("@Id", SADbType.Integer);
                dbCommand.Parameters.Add("@Revision", SADbType.Integer);
                dbCommand.Prepare();

                dbCommand.Parameters[0].Value = stringConfig;
                dbCommand.Parameters[1].Value = activationDate;
                dbCommand.Parameters[2].Value = deactivationDate;
                dbCommand.Parameters[3].Value = (int) status;
                dbCommand.Parameters[4].Value = lastModification;
                dbCommand.Parameters[5].Value = id;
                dbCommand.Parameters[6].Value = revision;

                // An update that matches no row is logged as an error and returns normally.
                if (dbCommand.ExecuteNonQuery() == 0)
                {
                    _logger.Error("Configuration for Id '{0}' and Revision '{1}' NOT saved to database", new object[0]);
                }
            }
        }
    }
}
