/*
 * Reads state items from the database by running query batches in sequence and returning their
 * rows one at a time. Each constructor fills a list of QueryBatchDataReader objects. The filter
 * path adds at most one reader, built from a single query batch. The identifier path adds one
 * reader per query, each wrapping its own batch. TryRead walks that list with a cursor index, and
 * Dispose disposes the readers that are not already closed. Other failures are logged and rethrown
 * as LantariaDataAccessLayerException, except exceptions that are already of that type or are
 * unwrappable.
 */
using DataRepository = ch.AlraBex.Lantaria.DataRepository;
using DataRepository_Database = ch.AlraBex.Lantaria.DataRepository.Database;
using Common_Configuration_Items_States = ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    /// <summary>
    /// Implementation of the <see cref="DataRepository::IStatesReader"/> interface
    /// reading state items from the database.
    /// </summary>
    internal class DatabaseStatesItemReader : DataRepository::IStatesReader, IDisposable
    {
        /// <summary>
        /// Logger for this class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.DataRepository.Database.DatabaseStatesReader:" + nameof(Common_Configuration_Items_States.ILantariaStateItem));

        /// <summary>
        /// Supplies the QueryBuilder that turns a filter or identifiers into queries, so the
        /// constructors assign it before calling BuildQueries.
        /// </summary>
        private readonly DataRepository_Database::StatesDatabaseTable m_databaseTable;
        private readonly QueryBatchDataReaderCollection<Common_Configuration_Items_States::ILantariaStateItem> m_queries;

        /// <summary>
        /// The current query.
        /// </summary>
        private int m_queryIndex;

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseStatesItemReader"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="filter">The filter.</param>
        /// <param name="databaseTable">The data table.</param>
        public DatabaseStatesItemReader(
            IDbConnection connection,
            DataRepository_Database::StateFilterWrapper filter,
            DataRepository_Database::StatesDatabaseTable databaseTable)
        {
            m_databaseTable = databaseTable;

            m_queries = new QueryBatchDataReaderCollection<Common_Configuration_Items_States::ILantariaStateItem>();
            // headerOnly is passed as false, so the batch is asked for full state items rather
            // than headers only.
            BuildQueries(connection, filter, false);
            m_queryIndex = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseStatesItemReader"/> class.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="identifiers">The identifiers.</param>
        /// <param name="databaseTable">The data table.</param>
        public DatabaseStatesItemReader(
            IDbConnection connection,
            IEnumerable<Common_Configuration_Items_States::ILantariaStateItemIdentifier> identifiers,
            DataRepository_Database::StatesDatabaseTable databaseTable)
        {
            m_databaseTable = databaseTable;

            m_queries = new QueryBatchDataReaderCollection<Common_Configuration_Items_States::ILantariaStateItem>();
            BuildQueries(connection, identifiers);
            m_queryIndex = 0;
        }

        /// <summary>
        /// See <see cref="DataRepository::IStatesReader.TryRead"/>.
        /// </summary>
        public bool TryRead(out Common_Configuration_Items_States::ILantariaStateItem stateItem)
        {
            try
            {
                // Readers are consumed in list order, and an exhausted reader is skipped by
                // advancing the index. For example, with two readers where the first has no rows,
                // the first call moves to index 1 and returns a row from the second reader. The
                // index never moves back, so once it reaches Count every later call returns false
                // without querying again.
                while (m_queryIndex < m_queries.Count)
                {
                    if (m_queries[m_queryIndex].Read())
                    {
                        stateItem = m_queries[m_queryIndex].Current;
                        return true;
                    }

                    m_queryIndex++;
                }

                stateItem = null;
                return false;
            }
            catch (LantariaDataAccessLayerException)
            {
                // Rethrown before the general catch so that an exception already of this layer's
                // type is not logged and wrapped a second time.
                throw;
            }
            catch (Exception e)
            {
                if (e.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(e);
                throw new LantariaDataAccessLayerException(
                    "Could not try to read the reader",
                    e);
            }
        }

        /// <summary>
        /// Manual dispose.
        /// </summary>
        public void Dispose()
        {
            try
            {
                foreach (var query in m_queries)
                {
                    // Readers that are already closed are skipped, and only open ones are
                    // disposed.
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
            catch (Exception e)
            {
                if (e.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(e);
                throw new LantariaDataAccessLayerException(
                    "Could not dispose the object",
                    e);
            }
        }

        private void BuildQueries(
            IDbConnection connection,
            DataRepository_Database::StateFilterWrapper filter,
            bool headerOnly)
        {
            // When the filter has no entities, no query is built and the list stays empty, so the
            // first call to TryRead returns false.
            if (filter.Entities.Any())
            {
                var queryBatch = m_databaseTable.QueryBuilder.GetQueryBatch(
                    filter,
                    headerOnly);

                // A null batch from the builder also adds no reader.
                if (queryBatch != null)
                {
                    m_queries.Add(new QueryBatchDataReader<Common_Configuration_Items_States::ILantariaStateItem>(
                        connection,
                        queryBatch));
                }
            }
        }

        private void BuildQueries(
            IDbConnection connection,
            IEnumerable<Common_Configuration_Items_States::ILantariaStateItemIdentifier> ids)
        {
            var queries = m_databaseTable.QueryBuilder.GetQueries(ids);

            // Each query gets its own single-query batch and reader, so results come back grouped
            // per query, in the order that GetQueries yields them.
            foreach (var query in queries)
            {
                var batch = new DataRepository_Database::QueryBatch();
                batch.AddQuery(query);

                m_queries.Add(
                    new QueryBatchDataReader<Common_Configuration_Items_States::ILantariaStateItem>(connection, batch));
            }
        }
    }
}
