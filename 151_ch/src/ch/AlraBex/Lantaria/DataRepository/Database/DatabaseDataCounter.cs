/*
 * Counts stored data that matches a filter, or checks whether any exists, by running scalar
 * queries on one shared database connection. The query group built in the constructor turns a
 * filter into batches of queries. Each query becomes a command through BuildCommand, runs
 * synchronously and is disposed right after. Counting runs every query in every batch and adds up
 * the scalars, while the existence check stops at the first query that returns a non-null scalar.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class DatabaseDataCounter
    {
        private readonly IDbConnection m_connection;
        /// <summary>
        /// Built once per counter from the device accesses, and it supplies both the count queries
        /// and the existence queries.
        /// </summary>
        private readonly DatabaseQueryGroup m_queryBuilder;

        public DatabaseDataCounter(IDbConnection connection, IEnumerable<IDeviceDatabaseAccess> deviceDatabaseAccesses)
        {
            if (connection == null)
            {
                throw new ArgumentNullException(StringTable.Get(37099));
            }

            if (deviceDatabaseAccesses == null)
            {
                throw new ArgumentNullException(StringTable.Get(37104));
            }

            m_connection = connection;
            m_queryBuilder = new DatabaseQueryGroup(deviceDatabaseAccesses);
        }

        /// <summary>
        /// Runs the queries in batch order and a null scalar adds nothing: three queries returning
        /// 4, null and 7 give 11. With no batches the result is 0.
        /// </summary>
        public long GetDataCount(DataFilterWrapper filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(StringTable.Get(37001));
            }

            long totalCount = 0;

            //prepare queries for count
            IEnumerable<QueryBatch> queryBatchList = m_queryBuilder.GetCountDataQueries(filter);

            foreach (QueryBatch batch in queryBatchList)
            {
                for (int i = 0; i < batch.Count; i++)
                {
                    //get full query from the command batch
                    Query query = batch[i];

                    using (IDbCommand cmd = BuildCommand(query))
                    {
                        object count = cmd.ExecuteScalar();
                        if (count != null)
                        {
                            // The scalar is unboxed as int, so the provider has to return an int
                            // for each count query.
                            totalCount += (int)count;
                        }
                    }
                }
            }

            return totalCount;
        }

        public bool ExistsData(DataFilterWrapper filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(StringTable.Get(37010));
            }

            //prepare queries for existence check
            IEnumerable<QueryBatch> queryBatchList = m_queryBuilder.GetExistDataQueries(filter);

            foreach(QueryBatch batch in queryBatchList)
            {
                for (int i = 0; i < batch.Count; i++)
                {
                    //get full query from the command batch
                    Query query = batch[i];

                    using (IDbCommand cmd = BuildCommand(query))
                    {
                        // The value itself is never inspected: any non-null scalar, including zero
                        // or DBNull, means data exists, and the remaining queries are skipped.
                        if (cmd.ExecuteScalar() != null)
                        {
                            return true;
                        }
                    }
                }
            }

            // Reached when there are no batches or when every query returned null.
            return false;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Creates a command on the shared connection that the caller owns and must dispose. The
        /// timeout of 600 is in seconds, as ADO.NET defines CommandTimeout. The query creates its
        /// parameters against this command, so they come from the same provider.
        /// </summary>
        private IDbCommand BuildCommand(Query query)
        {
            IDbCommand command = m_connection.CreateCommand();
            command.CommandTimeout = 600;
            command.CommandType = query.CommandType;
            command.CommandText = query.CommandText;

            foreach (IDataParameter item in query.CreateParameters(command))
            {
                command.Parameters.Add(item);
            }

            return command;
        }
    }
}
