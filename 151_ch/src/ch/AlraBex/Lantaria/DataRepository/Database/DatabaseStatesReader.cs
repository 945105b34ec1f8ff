using System;
using System.Collections.Generic;
using System.Data;
using Common_Configuration_Items_States = ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using DataRepository_Database = ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    /// <summary>
    /// Implementation of the <see cref="DatabaseStatesReader"/> class.
    /// </summary>
    /// <remarks>
    /// If the corresponding data model changes, this class probably
    /// is the only class which has to be changed.
    /// </remarks>
    internal class DatabaseStatesReader
    {
        #region Static and Constants Fields ***************************************

        /// <summary>
        /// Logger for this class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.DataRepository.Database.DatabaseStatesReader");

        #endregion

        #region Instance Fields ***************************************************

        /// <summary>
        /// The Database connection.
        /// </summary>
        private readonly Lazy<IDbConnection> m_connection;

        private readonly DataRepository_Database::StatesDatabaseTable m_databaseTable;

        #endregion

        #region Construction / Initialization *************************************

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseStatesReader"/> class.
        /// </summary>
        public DatabaseStatesReader(
            Lazy<IDbConnection> connection,
            DataRepository_Database::StatesDatabaseTable databaseTable)
        {
            // Both dependencies are required; the connection itself is only created on first use.
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            if (databaseTable == null)
            {
                throw new ArgumentNullException(nameof(databaseTable));
            }

            m_connection = connection;
            m_databaseTable = databaseTable;
        }

        #endregion

        #region Public Methods ****************************************************

        /// <summary>
        /// Returns the number of States matching the specified filter.
        /// </summary>
        /// <param name="filter">The filter object.</param>
        /// <returns>The number of LantariaStateHeaders.</returns>
        public long GetStatesCount(
            DataRepository_Database::StateFilterWrapper filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            try
            {
                long headersCount = 0;

                // headerOnly is true because counting needs only the header data, not the full
                // state items.
                var queries = GetQueries(filter, true);

                foreach (var batch in queries)
                {
                    // Each query returns its own count, and the counts are summed. For example,
                    // two queries returning 3 and 5 give 8.
                    for (var j = 0; j < batch.Count; j++)
                    {
                        var query = batch[j];
                        using (var command = BuildCommand(query.CommandText))
                        {
                            // The count query is wrapped in the dialect's command prefix and
                            // suffix before any parameters are attached.
                            command.CommandText = $"{SqlSyntax.CommandPrefix}{command.CommandText}{SqlSyntax.CommandSuffix}";

                            // Parameters are created for this particular command and must be added
                            // to it before it is executed.
                            var parameters = query.CreateParameters(command);

                            foreach (var parameter in parameters)
                            {
                                command.Parameters.Add(parameter);
                            }

                            System.Diagnostics.Trace.WriteLine("Executing query: " + query.CommandText);

                            var result = command.ExecuteScalar();

                            System.Diagnostics.Trace.WriteLine("Count completed");

                            // A null scalar adds nothing, so the total stays unchanged for that
                            // query.
                            if (result != null)
                            {
                                // The scalar is unboxed as an int, then added into the long total.
                                headersCount += (int)result;
                            }
                        }
                    }
                }

                // With no batches the loops never run, and the count is 0.
                return headersCount;
            }
            catch (Exception e)
            {
                if (e.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(e);
                throw new LantariaDataAccessLayerException(
                    $"Could not read the States count for the specified DataSource {m_databaseTable}",
                    e);
            }
        }

        /// <summary>
        /// Returns true if there are matching States.
        /// </summary>
        /// <param name="filter">The filter object.</param>
        /// <returns>True if a query returned a result.</returns>
        public bool HasStates(
            DataRepository_Database::StateFilterWrapper filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(nameof(filter));
            }

            try
            {
                var queries = GetQueries(filter, true);

                foreach (var batch in queries)
                {
                    for (var j = 0; j < batch.Count; j++)
                    {
                        var query = batch[j];
                        using (var command = BuildCommand(query.CommandText))
                        {
                            // The query is wrapped in EXISTS and cast to BIT. FromDummyTable
                            // supplies the FROM clause the dialect needs for a single-value
                            // select.
                            command.CommandText = $"SELECT CAST(EXISTS ({command.CommandText}) AS BIT) {SqlSyntax.FromDummyTable}";

                            var parameters = query.CreateParameters(command);

                            foreach (var parameter in parameters)
                            {
                                command.Parameters.Add(parameter);
                            }

                            System.Diagnostics.Trace.WriteLine("Executing query: " + query.CommandText);

                            var result = command.ExecuteScalar();

                            System.Diagnostics.Trace.WriteLine("Count completed");

                            // This returns on the first scalar that is true, so the remaining queries
                            // are never executed.
                            if (result != null && result != DBNull.Value && Convert.ToBoolean(result))
                            {
                                return true;
                            }
                        }
                    }
                }

                // This is reached only when there are no queries, or when every scalar was null or false.
                return false;
            }
            catch (Exception e)
            {
                if (e.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(e);
                throw new LantariaDataAccessLayerException(
                    $"Could not read the existense of any States for the specified DataSource {m_databaseTable}",
                    e);
            }
        }

        #endregion

        #region Private Methods ***************************************************

        /// <summary>
        /// Builds the command.
        /// </summary>
        /// <param name="commandText">The command text.</param>
        /// <returns>The built dbcommand.</returns>
        private IDbCommand BuildCommand(string commandText)
        {
            // Reading m_connection.Value creates the connection on the first call.
            var dbCommand = m_connection.Value.CreateCommand();
            // The timeout is 600 seconds, so a count over a large table can run for up to ten
            // minutes.
            dbCommand.CommandTimeout = 600;
            dbCommand.CommandType = CommandType.Text;
            dbCommand.CommandText = commandText;

            return dbCommand;
        }

        /// <summary>
        /// Gets the queries.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <param name="headerOnly">if set to <c>true</c> only the header information.</param>
        /// <returns>A batch of Query.</returns>
        public List<DataRepository_Database::QueryBatch> GetQueries(
            DataRepository_Database::StateFilterWrapper filter,
            bool headerOnly)
        {
            var result = new List<DataRepository_Database::QueryBatch>();

            var queryBatch = m_databaseTable.QueryBuilder.GetQueryBatch(filter, headerOnly);

            // A null or empty batch is dropped, so the list holds zero or one batch. With zero,
            // the callers' loops do nothing.
            if (queryBatch != null && queryBatch.Count > 0)
            {
                result.Add(queryBatch);
            }

            return result;
        }

        #endregion
    }
}
