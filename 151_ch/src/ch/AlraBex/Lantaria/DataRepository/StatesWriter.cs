/*
 * Writes state records to the LantariaStates table through the SQL Anywhere provider. Insert adds
 * rows to an in-memory DataTable that WriteBuffer flushes once it holds 100 rows; the direct path
 * instead runs a prepared INSERT that turns into an update when the row's key already exists.
 * Update first looks in that buffer for the same node, revision, definition and begin time and
 * sets the end time there, so the row is written already closed. Only when nothing matches does it
 * run a prepared UPDATE. UpdateLeftovers gives every row still without an end time one common end,
 * and Close disposes the commands and counters created in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics;
using iAnywhere.Data.SQLAnywhere;

using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataRepository
{
    /// <summary>
    /// This implements a writer for the states.
    /// </summary>
    /// <remarks>
    /// This implements a writer for the states. It is able to insert and update states as well as
    /// mass-update existing known states to a point in time.
    /// </remarks>
    /// <since>2009-07-06</since>
    class StatesWriter : DatabaseBaseWriterWithBulkInsert, IStatesWriter
    {
        #region private members
        private static readonly Logger _logger = LoggerProvider.GetLogger( "StatesWriter" );

        /// <summary>
        /// Indices into m_insertCommand.Parameters. They must follow the order of the
        /// Parameters.Add calls in BuildInsertCommand: begin, end, node, revision, definition,
        /// state value.
        /// </summary>
        private const int PRM_INSERT_TIMESTAMP_BEGIN = 0;
        private const int PRM_INSERT_TIMESTAMP_END = 1;
        private const int PRM_INSERT_CONFIGURATION_NODE_ID = 2;
        private const int PRM_INSERT_CONFIGURATION_NODE_REVISION = 3;
        private const int PRM_INSERT_DEFINITION_ID = 4;
        private const int PRM_INSERT_STATE_VALUE_ID = 5;

        /// <summary>
        /// Indices into m_updateCommand.Parameters, in the order BuildUpdateCommand adds them: the
        /// end time first because it is the SET value, then the four key columns of the WHERE
        /// clause.
        /// </summary>
        private const int PRM_UPDATE_TIMESTAMP_END = 0;
        private const int PRM_UPDATE_TIMESTAMP_BEGIN = 1;
        private const int PRM_UPDATE_CONFIGURATION_NODE_ID = 2;
        private const int PRM_UPDATE_CONFIGURATION_NODE_REVISION = 3;
        private const int PRM_UPDATE_DEFINITION_ID = 4;

        private const string TABLE_NAME = "LantariaStates";
        private const string TIMESTAMP_BEGIN_COLUMN = "TimestampBegin";
        private const string TIMESTAMP_END_COLUMN = "TimestampEnd";
        private const string CONFIGURATION_NODE_ID_COLUMN = "ConfigurationNodeId";
        private const string CONFIGURATION_NODE_REVISION_COLUMN = "ConfigurationNodeRevision";
        private const string DEFINITION_ID_COLUMN = "DefinitionId";
        private const string STATEVALUE_ID_COLUMN = "StateValueId";
        /// <summary>
        /// Row count at which AddToBuffer flushes the buffer; it is also returned as MaxBufferSize.
        /// </summary>
        private const int BULK_INSERT_BATCH_SIZE = 100;

        private SACommand m_insertCommand;
        private SACommand m_updateCommand;
        private readonly IPerformanceCounter m_stateInsertedPerSecond;
        private readonly IPerformanceCounter m_stateUpdatedPerSecond;
        /// <summary>
        /// Assigned only in the constructor, where it is set to true, so Insert goes through the
        /// buffer.
        /// </summary>
        private readonly bool m_useBulkInsert;
        #endregion

        #region public overrides
        protected override int MaxBufferSize { get { return BULK_INSERT_BATCH_SIZE; } }
        protected bool UseBulkInsert { get { return m_useBulkInsert; } }
        #endregion

        #region ctor
        /// <summary>
        /// Initializes a new instance of a states writer.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public StatesWriter( IDbConnection connection )
            : base( connection as SAConnection, TABLE_NAME )
        {
            m_useBulkInsert = true;

            // The base receives the connection cast with as SAConnection, which is null for a
            // connection of another provider. Both prepared commands are created before the bulk
            // objects; the two counters created next are disposed in Close.
            this.BuildInsertCommand();
            this.BuildUpdateCommand();
            this.InitializeBulkObjects();

            m_stateInsertedPerSecond = DataAccessPerformance.CounterCreator.CreateCounterInstance( DataAccessPerformance.STATES_INSERTED_PER_SECOND, DataAccessPerformance.CounterInstanceName );
            m_stateUpdatedPerSecond = DataAccessPerformance.CounterCreator.CreateCounterInstance( DataAccessPerformance.STATES_UPDATED_PER_SECOND, DataAccessPerformance.CounterInstanceName );
        }
        #endregion

        #region public methods
        /// <summary>
        /// Rejects a null item. With bulk insert, the row reaches the table only when the buffer is
        /// flushed, so a later Update for the same state can still change it in memory.
        /// </summary>
        public void Insert( ILantariaStateItem item )
        {
            if (item == null)
            {
                throw new ArgumentNullException( "item" );
            }

            if (this.UseBulkInsert)
            {
                this.AddToBuffer( item );
            }
            else
            {
                this.InsertWithCommand( item );
            }
        }

        /// <summary>
        /// Sets the end time of a state that is already stored or still waiting in the buffer. The
        /// lock on m_bulkCopyBuffer is the one AddToBuffer holds, so the buffer cannot be flushed
        /// or grow while it is searched and changed.
        /// </summary>
        public void Update( ILantariaStateItem item )
        {
            lock (m_bulkCopyBuffer)
            {
                if (m_bulkCopyBuffer.Rows.Count > 0)
                {
                    // Builds a DataTable.Select filter on node id, revision and definition id. The
                    // id is written as a number and the other two as quoted text, which the filter
                    // converts to the column types; the begin time is compared separately below.
                    var selectionCriteria = string.Format(
                        "{0} = {1} AND {2} = '{3}' AND {4} = '{5}'",
                        CONFIGURATION_NODE_ID_COLUMN, item.Configuration.Id,
                        CONFIGURATION_NODE_REVISION_COLUMN, item.Configuration.Revision,
                        DEFINITION_ID_COLUMN, item.Configuration.Definition.Id
                    );
                    var rows = m_bulkCopyBuffer.Select( selectionCriteria );

                    // Only rows whose begin time equals the item's count. Rows with the same node,
                    // revision and definition but another begin time are left for the database
                    // update.
                    if (rows.Any( r => (r[TIMESTAMP_BEGIN_COLUMN] is DateTime) && (DateTime)r[TIMESTAMP_BEGIN_COLUMN] == item.TimeStampBegin ))
                    {
                        // Only the rows matching node, revision and definition with the equal
                        // begin timestamp get the new end time.
                        foreach (var row in rows.Where( r => (r[TIMESTAMP_BEGIN_COLUMN] is DateTime) && (DateTime)r[TIMESTAMP_BEGIN_COLUMN] == item.TimeStampBegin ))
                        {
                            row[TIMESTAMP_END_COLUMN] = item.TimeStampEnd;
                        }

                        // The end time now sits in the buffer, so no UPDATE is sent; the row
                        // carries it when the buffer is flushed.
                        return; // nothing to do more
                    }

                    // if we are here, than the writer does not have the element that we are going to update --> update the db
                }
            }

            // Reached when the buffer is empty or has no matching row. Parameter values are set by
            // index, so the constants above must match the command.
            m_updateCommand.Parameters[PRM_UPDATE_TIMESTAMP_END].Value = item.TimeStampEnd;
            m_updateCommand.Parameters[PRM_UPDATE_TIMESTAMP_BEGIN].Value = item.TimeStampBegin;
            m_updateCommand.Parameters[PRM_UPDATE_CONFIGURATION_NODE_ID].Value = item.Configuration.Id;
            m_updateCommand.Parameters[PRM_UPDATE_CONFIGURATION_NODE_REVISION].Value = item.Configuration.Revision;
            m_updateCommand.Parameters[PRM_UPDATE_DEFINITION_ID].Value = item.Configuration.Definition.Id;

            try
            {
                DatabaseAccessUtilities.ExecuteNonQueryCommand( m_updateCommand );
                m_stateUpdatedPerSecond.Increment();
            }
            catch (Exception e)
            {
                // Exceptions for which IsUnwrappable returns true are rethrown; others are logged
                // and the update is dropped without incrementing the counter.
                if (e.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error( e );
            }
        }

        public void Delete( ILantariaStateItem stateItem )
        {
            // Deleting states is not offered; every call throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Closes every row still without an end time. The end used is the latest of three times:
        /// the given time, the largest stored end and the largest stored begin. Given 10:00 with a
        /// stored end at 10:05 and a begin at 10:07, the rows get 10:07, so no updated row ends
        /// before the latest stored begin.
        /// </summary>
        public void UpdateLeftovers( DateTime timestampEnd )
        {
            using (var cmd = this.Connection.CreateCommand())
            {
                cmd.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = string.Format(
                    "SELECT MAX( {0} ) FROM {1}",
                    TIMESTAMP_END_COLUMN, TABLE_NAME
                );

                var res = DatabaseAccessUtilities.ExecuteScalarCommand( cmd );
                // MAX over an empty table or an all-null column does not return a DateTime, and
                // the current end time is then kept.
                if (res is DateTime)
                {
                    var systemEventBegin = (DateTime)res;
                    if (systemEventBegin > timestampEnd)
                    {
                        timestampEnd = systemEventBegin;
                    }
                }
            }
            using (var cmd = this.Connection.CreateCommand())
            {
                cmd.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = string.Format(
                    "SELECT MAX( {0} ) FROM {1}",
                    TIMESTAMP_BEGIN_COLUMN, TABLE_NAME
                );

                var res = DatabaseAccessUtilities.ExecuteScalarCommand( cmd );
                if (res is DateTime)
                {
                    var systemEventBegin = (DateTime)res;
                    if (systemEventBegin > timestampEnd)
                    {
                        timestampEnd = systemEventBegin;
                    }
                }
            }

            using (var cmd = this.Connection.CreateCommand())
            {
                cmd.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = string.Format(
                    "UPDATE {0} SET {1} = @param WHERE {1} is null",
                    TABLE_NAME, TIMESTAMP_END_COLUMN
                );
                // The end time goes in as a parameter. Only rows whose end is null are touched, so
                // closed states keep their end.
                cmd.Parameters.Add( "param", timestampEnd );

                DatabaseAccessUtilities.ExecuteNonQueryCommand( cmd );
            }
        }

        /// <summary>
        /// Calls the base Close first, then disposes both prepared commands and sets them to null
        /// so a second Close does not dispose them again. The counters are disposed but keep their
        /// references.
        /// </summary>
        public override void Close()
        {
            base.Close();

            if (m_insertCommand != null)
            {
                m_insertCommand.Dispose();
                m_insertCommand = null;
            }

            if (m_updateCommand != null)
            {
                m_updateCommand.Dispose();
                m_updateCommand = null;
            }

            if (m_stateInsertedPerSecond != null)
            {
                m_stateInsertedPerSecond.Dispose();
            }

            if (m_stateUpdatedPerSecond != null)
            {
                m_stateUpdatedPerSecond.Dispose();
            }
        }
        #endregion

        #region protected overrides
        protected override SACommand GetInsertCommand()
        {
            return m_insertCommand;
        }

        /// <summary>
        /// Lists the six buffer columns and gives the command the same names in the same order, so
        /// each buffer column is paired with the table column of the same name. The index arrays
        /// stay null, and the return value is the column count, 6.
        /// </summary>
        protected override int GetBufferCommandMapping( out string[] commandColumnNames, out int[] commandColumnIndex, out string[] bufferColumnNames, out int[] bufferColumnIndex )
        {
            commandColumnIndex = null;
            bufferColumnIndex = null;

            bufferColumnNames = new string[] { 
                TIMESTAMP_BEGIN_COLUMN,
                CONFIGURATION_NODE_ID_COLUMN,
                CONFIGURATION_NODE_REVISION_COLUMN,
                DEFINITION_ID_COLUMN,
                STATEVALUE_ID_COLUMN,
                TIMESTAMP_END_COLUMN
            };

            // here the order is preserved...
            commandColumnNames = new string[ bufferColumnNames.Length ];
            bufferColumnNames.CopyTo( commandColumnNames, 0 );

            return bufferColumnNames.Length;
        }

        /// <summary>
        /// Column order follows bufferColumnNames in GetBufferCommandMapping. The end time is last
        /// and accepts DBNull, which AddToBuffer stores for open states.
        /// </summary>
        protected override void InitializeBuffers()
        {
            m_bulkCopyBuffer = new DataTable();
            m_bulkCopyBuffer.Columns.Add( TIMESTAMP_BEGIN_COLUMN, typeof( DateTime ) );
            m_bulkCopyBuffer.Columns.Add( CONFIGURATION_NODE_ID_COLUMN, typeof( Int32 ) );
            m_bulkCopyBuffer.Columns.Add( CONFIGURATION_NODE_REVISION_COLUMN, typeof( Int32 ) );
            m_bulkCopyBuffer.Columns.Add( DEFINITION_ID_COLUMN, typeof( Guid ) );
            m_bulkCopyBuffer.Columns.Add( STATEVALUE_ID_COLUMN, typeof( Guid ) );
            m_bulkCopyBuffer.Columns.Add( TIMESTAMP_END_COLUMN, typeof( DateTime ) );

            // FileDataTable gets the same columns but none of the rows, because DataTable.Clone
            // copies only the schema.
            FileDataTable = m_bulkCopyBuffer.Clone();
        }
        #endregion

        #region private methods
        /// <summary>
        /// Parameter names equal the column names and match the @ placeholders. The Add order sets
        /// the positions used by the PRM_INSERT constants.
        /// </summary>
        private void BuildInsertCommand()
        {
            m_insertCommand = this.Connection.CreateCommand();
            m_insertCommand.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
            m_insertCommand.CommandType = CommandType.Text;
            m_insertCommand.Parameters.Clear();
            m_insertCommand.CommandText = string.Format(
                "INSERT INTO {0} ({1}, {2}, {3}, {4}, {5}, {6}) VALUES (@{1}, @{2}, @{3}, @{4}, @{5}, @{6})",
                TABLE_NAME, TIMESTAMP_BEGIN_COLUMN, TIMESTAMP_END_COLUMN, CONFIGURATION_NODE_ID_COLUMN, CONFIGURATION_NODE_REVISION_COLUMN,
                DEFINITION_ID_COLUMN, STATEVALUE_ID_COLUMN
            );
            m_insertCommand.Parameters.Add( TIMESTAMP_BEGIN_COLUMN, SADbType.TimeStamp );
            m_insertCommand.Parameters.Add( TIMESTAMP_END_COLUMN, SADbType.TimeStamp );
            m_insertCommand.Parameters.Add( CONFIGURATION_NODE_ID_COLUMN, SADbType.Integer );
            m_insertCommand.Parameters.Add( CONFIGURATION_NODE_REVISION_COLUMN, SADbType.Integer );
            m_insertCommand.Parameters.Add( DEFINITION_ID_COLUMN, SADbType.UniqueIdentifier );
            m_insertCommand.Parameters.Add( STATEVALUE_ID_COLUMN, SADbType.UniqueIdentifier );

            //
            // this states that the command execution will be reused in the future
            //
            m_insertCommand.Prepare();
        }

        /// <summary>
        /// The WHERE clause uses begin time, node, revision and definition as the key of a state;
        /// only TimestampEnd is changed.
        /// </summary>
        private void BuildUpdateCommand()
        {
            m_updateCommand = this.Connection.CreateCommand();
            m_updateCommand.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
            m_updateCommand.CommandType = CommandType.Text;
            m_updateCommand.Parameters.Clear();
            m_updateCommand.CommandText = string.Format(
                @"UPDATE {0}
                    SET {1} = @{1}
                    WHERE {2} = @{2}
                        AND {3} = @{3}
                        AND {4} = @{4}
                        AND {5} = @{5}",
                TABLE_NAME, TIMESTAMP_END_COLUMN, TIMESTAMP_BEGIN_COLUMN, CONFIGURATION_NODE_ID_COLUMN, CONFIGURATION_NODE_REVISION_COLUMN,
                DEFINITION_ID_COLUMN
            );
            m_updateCommand.Parameters.Add( TIMESTAMP_END_COLUMN, SADbType.TimeStamp );
            m_updateCommand.Parameters.Add( TIMESTAMP_BEGIN_COLUMN, SADbType.TimeStamp );
            m_updateCommand.Parameters.Add( CONFIGURATION_NODE_ID_COLUMN, SADbType.Integer );
            m_updateCommand.Parameters.Add( CONFIGURATION_NODE_REVISION_COLUMN, SADbType.Integer );
            m_updateCommand.Parameters.Add( DEFINITION_ID_COLUMN, SADbType.UniqueIdentifier );

            //
            // this states that the command execution will be reused in the future
            //
            m_updateCommand.Prepare();
        }

        /// <summary>
        /// Executes the prepared INSERT for one item; an open state, where IsClosed is false, is
        /// stored with a null end time.
        /// </summary>
        private void InsertWithCommand( ILantariaStateItem item )
        {
            m_insertCommand.Parameters[PRM_INSERT_TIMESTAMP_BEGIN].Value = item.TimeStampBegin;
            m_insertCommand.Parameters[PRM_INSERT_TIMESTAMP_END].Value = item.IsClosed ? item.TimeStampEnd : null;
            m_insertCommand.Parameters[PRM_INSERT_CONFIGURATION_NODE_ID].Value = item.Configuration.Id;
            m_insertCommand.Parameters[PRM_INSERT_CONFIGURATION_NODE_REVISION].Value = item.Configuration.Revision;
            m_insertCommand.Parameters[PRM_INSERT_DEFINITION_ID].Value = item.Configuration.Definition.Id;
            m_insertCommand.Parameters[PRM_INSERT_STATE_VALUE_ID].Value = item.StateValue.Id;

            try
            {
                DatabaseAccessUtilities.ExecuteNonQueryCommand( m_insertCommand );
                m_stateInsertedPerSecond.Increment();
            }
            catch (SAException e)
            {
                // On -193 the state is already in the table, so the insert turns into Update,
                // which sets only its end time and leaves the stored state value as it is. Other
                // SQL Anywhere errors are logged, and the item is dropped.
                if (e.NativeError == -193)
                { // this is the error code for primary key violation
                    _logger.Debug( e, "detected -193: PK violation...will try to update" );

                    Update( item );
                }
                else
                {
                    _logger.Error( e );
                }
            }
            catch (Exception e)
            {
                // Same handling as in Update: rethrow when IsUnwrappable says so, otherwise log
                // and drop the item.
                if (e.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error( e );
            }
        }

        /// <summary>
        /// Appends one row under the buffer lock, with DBNull as the end time of an open state.
        /// When the row count reaches MaxBufferSize, 100, the buffer is written while the lock is
        /// still held. The 100th Insert therefore pays for the flush, and no Update can run between
        /// the add and the write.
        /// </summary>
        private void AddToBuffer( ILantariaStateItem item )
        {
            lock (m_bulkCopyBuffer)
            {
                DataRow r = m_bulkCopyBuffer.NewRow();
                r[TIMESTAMP_BEGIN_COLUMN] = item.TimeStampBegin;
                r[CONFIGURATION_NODE_ID_COLUMN] = item.Configuration.Id;
                r[CONFIGURATION_NODE_REVISION_COLUMN] = item.Configuration.Revision;
                r[DEFINITION_ID_COLUMN] = item.Configuration.Definition.Id;
                r[STATEVALUE_ID_COLUMN] = item.StateValue.Id;
                r[TIMESTAMP_END_COLUMN] = item.IsClosed ? item.TimeStampEnd : DBNull.Value;
                m_bulkCopyBuffer.Rows.Add( r );

                if (m_bulkCopyBuffer.Rows.Count >= this.MaxBufferSize)
                {
                    this.WriteBuffer();
                }
            }
        }
        #endregion
    }
}
