/*
 * Opens or creates the SQLite configuration database in a given file and checks its schema
 * version. A missing file is created, filled from the embedded create_database.sql script and
 * stamped with DatabaseVersion. An existing file must report exactly that version, or construction
 * throws. All later access goes through ConfigurationAccess, which gets a new connection wrapper
 * for this file on each call.
 */
using System.Data.SQLite;
using System.Reflection;
using ch.AlraBex.Lantaria.OpcServer.DataAccess.SQLite;

namespace ch.AlraBex.Lantaria.OpcServer.DataAccess
{
    public class OpcServerDataAccessLayerManager
    {
        public FileInfo DatabaseFile { get; }

        public OpcServerConfigurationAccess ConfigurationAccess { get; }

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcServerDataAccessLayerManager));

        public OpcServerDataAccessLayerManager(FileInfo databaseFile)
        {
            DatabaseFile = databaseFile;
            var create = false; 

            if (!databaseFile.Exists)
            {
                SQLiteConnection.CreateFile(databaseFile.FullName);
                CreateDatabase();
                create = true;
            }

            // Must be built before the version is written or read, because both steps go through
            // its reader and writer.
            ConfigurationAccess = new OpcServerConfigurationAccess(GetConnectionWrapper);

            if (create)
            {
                ConfigurationAccess.GetWriter().SetVersionInfo(DatabaseVersion);
            }
            else
            {
                Version dbVersion;

                try
                {
                    dbVersion = ConfigurationAccess.GetReader().GetVersionInfo();
                }
                catch (Exception ex)
                {
                    // Any failure while reading the version, such as a missing table or an empty
                    // one, surfaces as an ArgumentException that wraps the cause.
                    throw new ArgumentException("Database is no valid and version could not be determined.", ex);
                }

                // Requires an exact match, so a stored 1.9 or 2.1 is rejected against 2.0.
                if (dbVersion.CompareTo(DatabaseVersion) != 0)
                {
                    throw new InvalidVersionException("Configuration database version does not match.");
                }
            }
        }
        
        private SQLiteConnectionWrapper GetConnectionWrapper()
        {
            return new SQLiteConnectionWrapper(DatabaseFile);
        }

        private void CreateDatabase()
        {
            var createDatabaseResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ch.AlraBex.Lantaria.OpcServer.DataAccess.create_database.sql") ;
            using (var connection = GetConnectionWrapper().SQLiteConnection)
            {
                // When the embedded script cannot be found, the error is only logged and
                // construction carries on with the newly created file.
                if (createDatabaseResourceStream != null)
                {
                    var sql = new StreamReader(createDatabaseResourceStream).ReadToEnd();
                    try
                    {
                        connection.Open();
                        using (var command = new SQLiteCommand(connection))
                        {
                            command.CommandText = sql;
                            // The whole script is sent as one command text, and SQLite runs each
                            // statement in it in order.
                            command.ExecuteNonQuery();
                        }
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
                else
                {
                    _logger.Error("Could not read create database file");
                }
            }
        }

        /// <summary>
        /// The version that every existing database must match and that every new database is
        /// stamped with.
        /// </summary>
        public static Version DatabaseVersion { get; } = new Version(2, 0);
    }
}
