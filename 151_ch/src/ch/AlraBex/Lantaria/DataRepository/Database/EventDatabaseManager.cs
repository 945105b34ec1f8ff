using System;
using System.Collections.Generic;
using System.Data;

#if TRACE
using System.Diagnostics;
#endif

using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class EventDatabaseManager
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("EventDatabaseManager");

        private readonly Lazy<IDbConnection> m_connection;
        private readonly Dictionary<LantariaEventType, EventsDatabaseTable> m_eventsTables;

        public EventDatabaseManager(Lazy<IDbConnection> connection,
                                    Dictionary<LantariaEventType, EventsDatabaseTable> dataTables)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (dataTables == null)
            {
                throw new ArgumentNullException("dataTables");
            }

            m_connection = connection;
            m_eventsTables = dataTables;
        }

        /// <summary>
        /// Count items matching the filter.
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public long GetEventsCount(EventFilterWrapper filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            try
            {
                long count = 0;
                foreach (var queries in GetQueries(filter, true))
                {
                    for (var index = 0; index < queries.Count; index++)
                    {
                        var query = queries[index];

                        using (var command = BuildCommand(query.CommandText))
                        {
                            command.CommandText = string.Format(BulkCopyTemplates.CountEvents,
                                                                command.CommandText);

                            foreach (var parameter in query.CreateParameters(command))
                            {
                                command.Parameters.Add(parameter);
                            }

#if TRACE
                            Trace.WriteLine("Count Query: " + query.CommandText);
#endif
                            var result = command.ExecuteScalar();
#if TRACE
                            Trace.WriteLine("...done");
#endif
                            if (result != null)
                            {
                                count += (int)result;
                            }
                        }
                    }
                }
                return count;
            }
            catch (Exception e)
            {
                if (ExceptionHelper.IsUnwrappable(e))
                {
                    throw;
                }
                _logger.Error(e);
                throw new LantariaDataAccessLayerException("Impossible to count events in the database.", e);
            }
        }

        private IDbCommand BuildCommand(string commandText)
        {
            var command = m_connection.Value.CreateCommand();
            command.CommandTimeout = 600;
            command.CommandType = CommandType.Text;
            command.CommandText = commandText;

            return command;
        }

        public List<QueryBatch> GetQueries(EventFilterWrapper filter, bool headerOnly)
        {
            var result = new List<QueryBatch>();

            foreach (var dataTable in m_eventsTables.Values)
            {
                var queryBatch = dataTable.QueryBuilder.GetQueryBatch(filter, headerOnly);

                if (queryBatch != null && queryBatch.Count > 0)
                {
                    result.Add(queryBatch);
                }
            }

            return result;
        }
    }
}
