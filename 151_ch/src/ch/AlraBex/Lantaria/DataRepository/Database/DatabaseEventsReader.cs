/*
 * Reads stored event items from the database table by table. Each constructor turns either a
 * filter or a list of item identifiers into one data reader per query, using the query builder of
 * each events table. TryRead then drains those readers in the order they were built, so callers
 * get one continuous sequence of items across every table. Dispose closes any reader that is still
 * open. Exceptions that are not already data-access exceptions, and that ExceptionHelper does not
 * mark as unwrappable, are logged and wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class DatabaseEventsReader : IDatabaseEventsReader
    {
        private static readonly Lantaria.Logger _logger = Lantaria.LoggerProvider.GetLogger(StringTable.Get(44844));

        /// <summary>
        /// Position of the reader that TryRead is draining. It only moves forward, and every reader
        /// before it has already returned false from Read.
        /// </summary>
        private int m_queryIndex;

        private readonly Dictionary<LantariaEventType, EventsDatabaseTable> m_eventsTables;
        /// <summary>
        /// Filled once by BuildQueries in a constructor and never changed afterwards. Its order is
        /// the order in which the tables' values are enumerated.
        /// </summary>
        private readonly QueryBatchDataReaderCollection<ILantariaEventItem> m_queries;

        public DatabaseEventsReader(IDbConnection connection, EventFilterWrapper filter, Dictionary<LantariaEventType, EventsDatabaseTable> dataTables)
        {
            m_eventsTables = dataTables;
            m_queries = new QueryBatchDataReaderCollection<ILantariaEventItem>();

            // headerOnly is false, so every table query asks its builder for the full field list.
            BuildQueries(connection, filter, false);
            m_queryIndex = 0;
        }

        /// <summary>
        /// identifiers and entities are matched by index: entities[i] decides which tables can
        /// serve identifiers[i], so entities must be at least as long as identifiers.
        /// </summary>
        public DatabaseEventsReader(IDbConnection connection, ILantariaEventItemIdentifier[] identifiers, ILantariaEventEntity[] entities, Dictionary<LantariaEventType, EventsDatabaseTable> eventsTables)
        {
            m_eventsTables = eventsTables;
            m_queries = new QueryBatchDataReaderCollection<ILantariaEventItem>();

            BuildQueries(connection, identifiers, entities);
            m_queryIndex = 0;
        }

        public bool TryRead(out ILantariaEventItem stateItem)
        {
            try
            {
                // A reader that returns false is skipped for good. The loop then tries the next
                // reader in the same call, so empty readers never end the sequence early.
                while ((m_queryIndex < m_queries.Count))
                {
                    if ((m_queries[m_queryIndex].Read()))
                    {
                        stateItem = m_queries[m_queryIndex].Current;
                        return true;
                    }
                    else
                    {
                        m_queryIndex++;
                    }
                }

                // Once every reader is exhausted, this and every later call return false.
                stateItem = null;
                return false;
            }
            catch (LantariaDataAccessLayerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }

                _logger.Error(ex);

                throw new LantariaDataAccessLayerException(StringTable.Get(44883), ex);
            }
        }

        public void Dispose()
        {
            try
            {
                foreach (QueryBatchDataReader<ILantariaEventItem> query in m_queries)
                {
                    // Only readers that are still open are disposed. Readers already closed are
                    // left alone.
                    if (!query.IsClosed)
                    {
                        query.Dispose();
                    }
                }
            }
            catch (LantariaDataAccessLayerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }

                _logger.Error(ex);

                throw new LantariaDataAccessLayerException(StringTable.Get(44801), ex);
            }
        }

        private void BuildQueries(IDbConnection connection, EventFilterWrapper filter, bool headerOnly)
        {
            // With no entity identifiers in the filter no reader is built, so the first TryRead
            // returns false at once.
            if (!(filter.EntityIdentifiers.Any()))
            {
                return;
            }

            foreach (EventsDatabaseTable table in m_eventsTables.Values)
            {
                QueryBatch batch = table.QueryBuilder.GetQueryBatch(filter, headerOnly);

                // A table whose builder gives no batch adds nothing to the read sequence.
                if ((batch==null))
                {
                    continue;
                }

                m_queries.Add(new QueryBatchDataReader<ILantariaEventItem>(connection, batch));

            }
        }

        private void BuildQueries(IDbConnection connection, ILantariaEventItemIdentifier[] identifiers, ILantariaEventEntity[] entites)
        {
            foreach (EventsDatabaseTable table in m_eventsTables.Values)
            {
                var supportedIdentifiers = new List<ILantariaItemIdentifier>();

                for (int i = 0; i < identifiers.Length; i++)
                {
                    // Each table only gets the identifiers whose matching entity its query builder
                    // accepts.
                    if (!table.QueryBuilder.IsSupported(entites[i]))
                    {
                        continue;
                    }

                    supportedIdentifiers.Add(identifiers[i]);
                }

                // Tables that support none of the identifiers are skipped, so GetQueries is never
                // called with an empty list.
                if (supportedIdentifiers.Count <= 0)
                {
                    continue;
                }

                // Every returned query gets its own batch and its own reader, which is appended
                // after the ones built before it.
                foreach (var item in table.QueryBuilder.GetQueries(supportedIdentifiers))
                {
                    var batch = new QueryBatch();
                    batch.AddQuery(item);

                    m_queries.Add(new QueryBatchDataReader<ILantariaEventItem>(connection, batch));
                }

            }
        }
    }
}
