/*
 * Gives callers one entry point for reading and writing analysis parameters over a caller-supplied
 * connection. The first call to GetReader, GetWriter or AnalysisParametersTableDefinitions creates
 * a single DatabaseAnalysisParametersReaderWriter, and every later call reuses it. As a result,
 * the reader and writer handed out are the same object, sharing its connection and adapters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using iAnywhere.Data.SQLAnywhere;

using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace Braincase.RalroRen.Database
{
    internal class DatabaseAnalysisParametersAccess : IDatabaseAnalysisParametersAccess
    {
        #region Fields

        /// <summary>
        /// Passed unchanged to the reader-writer; this class never opens or closes it.
        /// </summary>
        private readonly IDbConnection m_connection;
        #endregion // Fields

        // ==========================================================================================
        #region Public Interface
        public IEnumerable<AnalysisParametersTableDefinition> AnalysisParametersTableDefinitions
        {
            get
            {
                // Uses the same lazy creation as GetReader and GetWriter, so asking for table
                // definitions first also fixes the instance those methods return.
                if (m_databaseAnalysisParametersReaderWriter == null)
                {
                    m_databaseAnalysisParametersReaderWriter = new DatabaseAnalysisParametersReaderWriter(m_connection);
                }

                return m_databaseAnalysisParametersReaderWriter.AnalysisParametersTableDefinitions;
            }
        }

        // ==========================================================================================
        #region IDatabaseAnalysisParametersAccess

        public DatabaseAnalysisParametersAccess(IDbConnection connection)
        {
            // Checked here because the reader-writer constructor takes any connection without
            // checking it.
            if (connection == null)
            {
                throw new ArgumentNullException(nameof(connection));
            }

            m_connection = connection;
        }
        #endregion // IDatabaseAnalysisParametersAccess

        // ==========================================================================================
        #region IDataAccess

        public bool SupportsRead
        {
            // Both flags are constant true, since the single reader-writer instance implements
            // both the reader and writer interfaces.
            get { return true; }
        }

        public bool SupportsWrite
        {
            get { return true; }
        }

        public IAnalysisParametersReader GetReader()
        {
            if (m_databaseAnalysisParametersReaderWriter == null)
            {
                m_databaseAnalysisParametersReaderWriter = new DatabaseAnalysisParametersReaderWriter(m_connection);
            }

            return m_databaseAnalysisParametersReaderWriter;
        }

        public IAnalysisParametersWriter GetWriter()
        {
            if (m_databaseAnalysisParametersReaderWriter == null)
            {
                m_databaseAnalysisParametersReaderWriter = new DatabaseAnalysisParametersReaderWriter(m_connection);
            }

            return m_databaseAnalysisParametersReaderWriter;
        }

        #endregion IDataAccess

        #endregion Public Interface

        // ==========================================================================================
        private DatabaseAnalysisParametersReaderWriter m_databaseAnalysisParametersReaderWriter;
    }
}
