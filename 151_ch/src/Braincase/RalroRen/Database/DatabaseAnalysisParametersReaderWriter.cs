/*
 * Implements both the reader and writer interfaces over one SQL Anywhere connection. For each
 * parameter type it picks a DatabaseAnalysisParametersAdapter from a dictionary keyed by
 * AnalysisParameterType. The table and column names used by ReadAll and Delete come from that
 * adapter, and the SQL itself is built by the extension methods in
 * DatabaseAnalysisParametersReaderWriterHelpers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using iAnywhere.Data.SQLAnywhere;

using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace Braincase.RalroRen.Database
{
    internal class DatabaseAnalysisParametersReaderWriter : IAnalysisParametersReader, IAnalysisParametersWriter
    {
        #region Fields

        /// <summary>
        /// Starts empty in the constructor. A type without an entry makes ReadAll and Delete throw
        /// KeyNotFoundException from the indexer.
        /// </summary>
        private readonly Dictionary<AnalysisParameterType, DatabaseAnalysisParametersAdapter> m_adapters;
        private readonly SAConnection m_connection;

        #endregion Fields

        // ==========================================================================================
        #region Public Interface

        public IEnumerable<AnalysisParametersTableDefinition> AnalysisParametersTableDefinitions =>
            m_adapters.Select(a => a.Value.TableDefinition);

        // ==========================================================================================
        #region IAnalysisParametersReader

        internal DatabaseAnalysisParametersReaderWriter(IDbConnection connection)
        {
            // The as-cast gives null for a connection that is not an SAConnection, and no
            // exception is raised here.
            m_connection = connection as SAConnection;
            m_adapters = new Dictionary<AnalysisParameterType, DatabaseAnalysisParametersAdapter>();
        }

        public bool TryRead(AnalysisParameterType type, Guid configurationNodeId, Guid definitionId, out IAnalysisParameterItem analysisParameterItem)
        {
            analysisParameterItem = null;

            return false;
        }

        public IEnumerable<IAnalysisParameterItem> Read(Guid configurationNodeId)
        {
            return Enumerable.Empty<IAnalysisParameterItem>();
        }

        /// <summary>
        /// Passes no node or definition filter, so the SELECT gets an empty WHERE clause.
        /// SelectMany then logs the failure and rethrows it.
        /// </summary>
        public IEnumerable<IAnalysisParameterItem> ReadAll(AnalysisParameterType type)
        {
            return type.SelectMany(m_connection, default(int?), default(Guid?), m_adapters[type]);
        }

        #endregion

        // ==========================================================================================
        #region IAnalysisParametersWriter

        public LantariaItemNotificationType Write(IAnalysisParameterItem item)
        {
            return LantariaItemNotificationType.Update;
        }
        public void Delete(IAnalysisParameterItem item)
        {
            // The adapter is chosen by the item's own Type, so the row is deleted from that type's
            // table by node and definition id.
            item.Delete(m_connection, m_adapters[item.Type]);
        }

        #endregion // IAnalysisParametersWriter

        #endregion Public Interface
    }
}
