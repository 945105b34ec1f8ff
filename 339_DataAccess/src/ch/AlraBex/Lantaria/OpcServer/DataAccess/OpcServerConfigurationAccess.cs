/*
 * Bundles one configuration reader and one writer over a shared connection factory, and supplies
 * the revision lookup that both of them call. Each caller passes a connection that is not yet
 * open. The lookup opens it, queries the configuration table and closes it again before returning
 * or rethrowing.
 */
using System.Data.SQLite;
using ch.AlraBex.Lantaria.OpcServer.DataAccess.SQLite;

namespace ch.AlraBex.Lantaria.OpcServer.DataAccess
{
    public class OpcServerConfigurationAccess
    {
        private readonly OpcServerConfigurationReader  _opcServerConfigurationReader;
        private readonly OpcServerConfigurationWriter _opcServerConfigurationWriter;

        /// <summary>
        /// The reader and the writer get the same factory, so each builds its own connection per
        /// operation instead of sharing one.
        /// </summary>
        public OpcServerConfigurationAccess(Func<SQLiteConnectionWrapper> connectionWrapper)
        {
            _opcServerConfigurationReader = new OpcServerConfigurationReader(connectionWrapper);
            _opcServerConfigurationWriter = new OpcServerConfigurationWriter(connectionWrapper);
        }

        public OpcServerConfigurationReader GetReader()
        {
            return _opcServerConfigurationReader;

        }

        public OpcServerConfigurationWriter GetWriter()
        {
            return _opcServerConfigurationWriter;
        }

        /// <summary>
        /// Static, so revision lookups are serialized across every reader and writer instance in
        /// the process, not only within one object.
        /// </summary>
        private static readonly object _lock = new object();

        internal static int? GetHighestConfigurationRevision(SQLiteConnection connection, Logger logger)
        {
            lock (_lock)
            {
                try
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        // The count check separates an empty table, which yields null, from a
                        // filled one. MAX over an empty table returns NULL, which comes back as
                        // DBNull, and the cast below would throw on it.
                        command.CommandText = "SELECT COUNT(*) FROM `configuration`;";

                        if ((long)command.ExecuteScalar() > 0)
                        {
                            command.CommandText = "SELECT MAX(`revision`) FROM `configuration`;";
                            // SQLite hands integers back boxed as Int64, so the value must be
                            // unboxed as long before it is narrowed to int.
                            return (int)(long)command.ExecuteScalar();
                        }

                        return null;
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and rethrown unchanged, and the finally block still
                    // closes the connection.
                    logger.Error(ex);
                    throw;
                }
                finally
                {
                    connection.Close();
                }   
            }
        }
    }
}
