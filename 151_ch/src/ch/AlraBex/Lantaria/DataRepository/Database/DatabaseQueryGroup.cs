/*
 * Builds the database queries for a set of device database accesses by walking every table part in
 * the Value collections of each access's DataDatabaseTables and asking that part's QueryBuilder
 * for work. Three methods return one QueryBatch per builder and drop null or empty batches. The
 * exist and count variants only consult builders that are DatabaseDataQueryBuilder instances. The
 * identifier overload instead flattens every builder's queries into one list. The only shared
 * state is the stored sequence, which is enumerated anew on each call.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class DatabaseQueryGroup
    {
        /// <summary>
        /// Kept as given rather than copied into a list, so a lazy sequence is re-evaluated by
        /// every method call.
        /// </summary>
        private readonly IEnumerable<IDeviceDatabaseAccess> m_deviceDbAccessList;

        public DatabaseQueryGroup(IEnumerable<IDeviceDatabaseAccess> deviceDbAccessList)
        {
            if (deviceDbAccessList == null)
            {
                throw new System.ArgumentNullException( nameof( deviceDbAccessList ) );
            }
            m_deviceDbAccessList = deviceDbAccessList;
        }

        /// <summary>
        /// Example: two accesses whose tables hold three parts each give six GetQueryBatch calls
        /// and at most six batches, in access then part order; headerOnly is passed through
        /// unchanged.
        /// </summary>
        public List< QueryBatch > GetQueries( DataFilterWrapper filter, bool headerOnly )
        {
            var queries = new List< QueryBatch >();

            foreach ( var dbAccess in m_deviceDbAccessList )
            {
                foreach ( var table in dbAccess.DataDatabaseTables.SelectMany( t => t.Value ) )
                {
                    var batch = table.QueryBuilder.GetQueryBatch( filter, headerOnly );
                    if ( ( batch != null ) && ( batch.Count > 0 ) )
                    {
                        queries.Add( batch );
                    }
                }
            }

            return queries;
        }

        public List< QueryBatch > GetExistDataQueries( DataFilterWrapper filter )
        {
            var queries = new List< QueryBatch >();

            // Builders of any other type are skipped by OfType, so they add nothing to the exist
            // results.
            var databaseQueryBuilders = m_deviceDbAccessList
                                              .SelectMany( d => d.DataDatabaseTables.SelectMany( t => t.Value ).Select( t => t.QueryBuilder ) )
                                              .OfType< DatabaseDataQueryBuilder >();

            foreach ( var dbQueryBuilder in databaseQueryBuilders )
            {
                var batch = dbQueryBuilder.GetExistDataQueryBatch( filter );
                if ( ( batch != null ) && ( batch.Count > 0 ) )
                {
                    queries.Add( batch );
                }
            }

            return queries;
        }

        public List< QueryBatch > GetCountDataQueries( DataFilterWrapper filter )
        {
            var queries = new List< QueryBatch >();

            // As in GetExistDataQueries, only DatabaseDataQueryBuilder instances are asked for a
            // count batch; other builders contribute nothing.
            var databaseQueryBuilders = m_deviceDbAccessList
                                              .SelectMany( d => d.DataDatabaseTables.SelectMany( t => t.Value ).Select( t => t.QueryBuilder ) )
                                              .OfType< DatabaseDataQueryBuilder >();

            foreach ( var dbQueryBuilder in databaseQueryBuilders )
            {
                var batch = dbQueryBuilder.GetCountDataQueryBatch( filter );
                if ( ( batch != null ) && ( batch.Count > 0 ) )
                {
                    queries.Add( batch );
                }
            }

            return queries;
        }

        public List< Query > GetQueries( IEnumerable< ILantariaItemIdentifier > identifierList )
        {
            var queries = new List< Query >();

            foreach ( var dbAccess in m_deviceDbAccessList )
            {
                foreach ( var tablePart in dbAccess.DataDatabaseTables.SelectMany( t => t.Value ) )
                {
                    // Every returned query is appended as is, with no null or empty check, unlike
                    // the batch methods.
                    queries.AddRange( tablePart.QueryBuilder.GetQueries( identifierList ) );
                }
            }
            return queries;
        }
    }
}
