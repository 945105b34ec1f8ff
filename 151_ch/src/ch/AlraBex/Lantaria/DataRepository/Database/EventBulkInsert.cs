/*
 * Writes system-generated alarm events to the event table in one of two ways, chosen by the
 * inherited UseBulkInsert flag. In bulk mode each item becomes a row in an in-memory DataTable
 * that is written in batches; otherwise one prepared insert runs per item. Updates always go
 * through a prepared command whose key is node id, definition id and timestamp. The PRM_INSERT and
 * PRM_UPDATE indexes, the Parameters.Add order in the Build methods and the buffer column order
 * must all agree, because values are bound by position. SAExceptions from direct commands are
 * logged and rethrown wrapped.
 */
using System;
using System.Data;
using iAnywhere.Data.SQLAnywhere;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class EventBulkInsert : EventUpdateQuery_Database
    {
        /// <summary>
        /// These are positions in m_insertCommand.Parameters; they match the Add order in
        /// BuildInsertCommand and the column order in InitializeBuffers.
        /// </summary>
        private const int PRM_INSERT_CONFIGURATION_NODE_ID = 0;
        private const int PRM_INSERT_CONFIGURATION_NODE_REVISION = 1;
        private const int PRM_INSERT_DEFINITION_ID = 2;
        private const int PRM_INSERT_TIMESTAMP = 3;
        private const int PRM_INSERT_PARAMETERS = 4;
        private const int PRM_INSERT_COMMENT = 5;
        private const int PRM_INSERT_ACKNOWLEDGMENT_TIMESTAMP = 6;
        private const int PRM_INSERT_ACKNOWLEDGMENT_USER = 7;
        private const int PRM_INSERT_ACKNOWLEDGMENT_COMMENT = 8;
        private const int PRM_INSERT_SEVERITY_FROM = 9;
        private const int PRM_INSERT_SEVERITY_TO = 10;
        private const int PRM_INSERT_LAST_UPDATE = 11;

        /// <summary>
        /// These are positions in m_updateCommand.Parameters: the eight SET values take 0 to 7 and
        /// the three WHERE keys take 8 to 10, matching the Add order in BuildUpdateCommand.
        /// </summary>
        private const int PRM_UPDATE_PARAMETERS = 0;
        private const int PRM_UPDATE_COMMENT = 1;
        private const int PRM_UPDATE_ACKNOWLEDGMENT_TIMESTAMP = 2;
        private const int PRM_UPDATE_ACKNOWLEDGMENT_USER = 3;
        private const int PRM_UPDATE_ACKNOWLEDGMENT_COMMENT = 4;
        private const int PRM_UPDATE_SEVERITY_FROM = 5;
        private const int PRM_UPDATE_SEVERITY_TO = 6;
        private const int PRM_UPDATE_LAST_UPDATE = 7;
        private const int PRM_UPDATE_CONFIGURATION_NODE_ID = 8;
        private const int PRM_UPDATE_DEFINITION_ID = 9;
        private const int PRM_UPDATE_TIMESTAMP = 10;

        private static readonly Logger _logger = LoggerProvider.GetLogger("EventBulkInsert");

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="connection"></param>
        public EventBulkInsert(SAConnection connection)
            : base(connection, Tables.EVENT)
        {
            // This runs in the constructor body, so only after every base constructor has
            // finished.
            InitializeBulkObjects();
        }

        /// <summary>
        /// Declares the twelve columns in the same order as the insert parameters. The timestamps
        /// are typed DateTime, the severities int and the definition id Guid. FileDataTable gets an
        /// empty copy of this schema, because DataTable.Clone copies the structure but no rows.
        /// </summary>
        protected override void InitializeBuffers()
        {
            m_bulkCopyBuffer = new DataTable();
            m_bulkCopyBuffer.Columns.Add(ReadOnlyStrings.FIELD_EVENT_CONFIGURATION_NODE_ID, typeof(int));
            m_bulkCopyBuffer.Columns.Add(ReadOnlyStrings.FIELD_EVENT_CONFIGURATION_NODE_REVISION, typeof(int));
            m_bulkCopyBuffer.Columns.Add(ReadOnlyStrings.FIELD_EVENT_DEFINITION_ID, typeof(Guid));
            m_bulkCopyBuffer.Columns.Add(ReadOnlyStrings.FIELD_EVENT_TIMESTAMP, typeof(DateTime));
            m_bulkCopyBuffer.Columns.Add(ReadOnlyStrings.FIELD_EVENT_PARAMETERS, typeof(string));
            m_bulkCopyBuffer.Columns.Add(ReadOnlyStrings.FIELD_EVENT_COMMENT, typeof(string));
            m_bulkCopyBuffer.Columns.Add(ReadOnlyStrings.FIELD_EVENT_ACKNOWLEDGMENT_TIMESTAMP, typeof(DateTime));
            m_bulkCopyBuffer.Columns.Add(ReadOnlyStrings.FIELD_EVENT_ACKNOWLEDGMENT_USER, typeof(string));
            m_bulkCopyBuffer.Columns.Add(ReadOnlyStrings.FIELD_EVENT_ACKNOWLEDGMENT_COMMENT, typeof(string));
            m_bulkCopyBuffer.Columns.Add(ReadOnlyStrings.FIELD_EVENT_SEVERITY_FROM, typeof(int));
            m_bulkCopyBuffer.Columns.Add(ReadOnlyStrings.FIELD_EVENT_SEVERITY_TO, typeof(int));
            m_bulkCopyBuffer.Columns.Add(ReadOnlyStrings.FIELD_EVENT_LAST_UPDATE, typeof(DateTime));
            FileDataTable = m_bulkCopyBuffer.Clone();
        }

        /// <summary>
        /// Bulk mode only queues the row, and it reaches the database once the buffer fills or is
        /// written elsewhere; command mode writes at once. Both paths cast to
        /// ILantariaSystemGeneratedEventItem, so any other item kind throws InvalidCastException.
        /// </summary>
        public override void Insert(ILantariaEventItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (UseBulkInsert)
            {
                AddToBuffer((ILantariaSystemGeneratedEventItem)item);
            }
            else
            {
                InsertWithCommand((ILantariaSystemGeneratedEventItem)item);
            }
        }

        /// <summary>
        /// Updates are always sent as a direct command, even in bulk mode, so an update of an item
        /// still waiting in the buffer can match no row. The item must also be an
        /// ILantariaAlarmEventItem, because the severity values are read through that cast.
        /// </summary>
        public override void Update(ILantariaEventItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Parameters is read through the ILantariaSystemGeneratedEventItem cast, so a plain
            // event item fails here before any value is sent to the database.
            m_updateCommand.Parameters[PRM_UPDATE_PARAMETERS].Value = Concat(((ILantariaSystemGeneratedEventItem)item).Parameters,
                                                                             ReadOnlyStrings.STRING_PARAMETER_SEPARATOR);

            m_updateCommand.Parameters[PRM_UPDATE_COMMENT].Value = item.Comment;
            // For an unacknowledged item, Acknowledgment is never read and the three
            // acknowledgment parameters get null. The buffered insert uses DBNull.Value for the
            // same case.
            m_updateCommand.Parameters[PRM_UPDATE_ACKNOWLEDGMENT_TIMESTAMP].Value = item.Acknowledged
                                                                                        ? item.Acknowledgment.TimeStamp
                                                                                        : null;
            m_updateCommand.Parameters[PRM_UPDATE_ACKNOWLEDGMENT_USER].Value = item.Acknowledged
                                                                                   ? item.Acknowledgment.User
                                                                                   : null;
            m_updateCommand.Parameters[PRM_UPDATE_ACKNOWLEDGMENT_COMMENT].Value = item.Acknowledged
                                                                                      ? item.Acknowledgment.Comment
                                                                                      : null;
            m_updateCommand.Parameters[PRM_UPDATE_SEVERITY_FROM].Value = (int)((ILantariaAlarmEventItem)item).SeverityFrom;
            m_updateCommand.Parameters[PRM_UPDATE_SEVERITY_TO].Value = (int)((ILantariaAlarmEventItem)item).SeverityTo;
            m_updateCommand.Parameters[PRM_UPDATE_LAST_UPDATE].Value = item.LastUpdate;

            //------ Where parameters ------
            m_updateCommand.Parameters[PRM_UPDATE_CONFIGURATION_NODE_ID].Value = item.EntityIdentifier.ConfigurationNodeId;
            // With the node id above, the key has three parts; it leaves out the node revision
            // that Delete and Exists bind.
            m_updateCommand.Parameters[PRM_UPDATE_DEFINITION_ID].Value = item.EntityIdentifier.DefinitionId;
            m_updateCommand.Parameters[PRM_UPDATE_TIMESTAMP].Value = item.TimeStamp;

            try
            {
                // The affected-row count is discarded, so an update that matches no row ends
                // without any signal.
                DatabaseAccessUtilities.ExecuteNonQueryCommand(m_updateCommand);
            }
            catch (SAException e)
            {
                _logger.Error(e);
                throw DatabaseAccessUtilities.WrapException(e);
            }
        }

        /// <summary>
        /// Text parameters are sized 1000, except the acknowledgment user at 100. The PRM_INSERT
        /// indexes address parameters by the order of these Add calls, so the order must not
        /// change.
        /// </summary>
        protected override void BuildInsertCommand()
        {
            m_insertCommand = BuildCommand(string.Format(BulkCopyTemplates.Event,
                                                         TableName));

            m_insertCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_CONFIGURATION_NODE_ID, SADbType.Integer);
            m_insertCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_CONFIGURATION_NODE_REVISION, SADbType.Integer);
            m_insertCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_DEFINITION_ID, SADbType.UniqueIdentifier);
            m_insertCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_TIMESTAMP, SADbType.TimeStamp);
            m_insertCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_PARAMETERS, SADbType.VarChar, 1000);
            m_insertCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_COMMENT, SADbType.VarChar, 1000);
            m_insertCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_ACKNOWLEDGMENT_TIMESTAMP, SADbType.TimeStamp);
            m_insertCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_ACKNOWLEDGMENT_USER, SADbType.VarChar, 100);
            m_insertCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_ACKNOWLEDGMENT_COMMENT, SADbType.VarChar, 1000);
            m_insertCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_SEVERITY_FROM, SADbType.Integer);
            m_insertCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_SEVERITY_TO, SADbType.Integer);
            m_insertCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_LAST_UPDATE, SADbType.TimeStamp);
            m_insertCommand.Prepare();
        }

        /// <summary>
        /// The eight value parameters are added before the three key parameters, and the PRM_UPDATE
        /// indexes depend on exactly this order.
        /// </summary>
        protected override void BuildUpdateCommand()
        {
            m_updateCommand = BuildCommand(string.Format(BulkCopyTemplates.EventUpdate,
                                                         TableName));

            m_updateCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_PARAMETERS, SADbType.VarChar, 1000);
            m_updateCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_COMMENT, SADbType.VarChar, 1000);
            m_updateCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_ACKNOWLEDGMENT_TIMESTAMP, SADbType.TimeStamp);
            m_updateCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_ACKNOWLEDGMENT_USER, SADbType.VarChar, 100);
            m_updateCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_ACKNOWLEDGMENT_COMMENT, SADbType.VarChar, 1000);
            m_updateCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_SEVERITY_FROM, SADbType.Integer);
            m_updateCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_SEVERITY_TO, SADbType.Integer);
            m_updateCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_LAST_UPDATE, SADbType.TimeStamp);

            //------ Where parameters ------
            m_updateCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_CONFIGURATION_NODE_ID, SADbType.Integer);
            m_updateCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_DEFINITION_ID, SADbType.UniqueIdentifier);
            m_updateCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_TIMESTAMP, SADbType.TimeStamp);
            m_updateCommand.Prepare();
        }

        private void AddToBuffer(ILantariaSystemGeneratedEventItem item)
        {
            // The lock serialises creating the row, adding it, checking the size and any
            // WriteBuffer call made here, so concurrent Insert calls in bulk mode do not
            // interleave on the DataTable.
            lock (m_bulkCopyBuffer)
            {
                //RULE: For each column add the properties in the order of the database parameter index(ordinal) defined in the table.
                var row = m_bulkCopyBuffer.NewRow();

                // Columns are addressed by name, so the order of these assignments does not change
                // the row; the column order itself is fixed in InitializeBuffers.
                row[ReadOnlyStrings.FIELD_EVENT_CONFIGURATION_NODE_ID] = item.EntityIdentifier.ConfigurationNodeId;
                row[ReadOnlyStrings.FIELD_EVENT_CONFIGURATION_NODE_REVISION] = item.EntityIdentifier.ConfigurationNodeRevision;
                row[ReadOnlyStrings.FIELD_EVENT_DEFINITION_ID] = item.EntityIdentifier.DefinitionId;
                row[ReadOnlyStrings.FIELD_EVENT_TIMESTAMP] = item.TimeStamp;
                // The parameters are stored as a single string, built by Concat with the parameter
                // separator.
                row[ReadOnlyStrings.FIELD_EVENT_PARAMETERS] = Concat(item.Parameters,
                                                                     ReadOnlyStrings.STRING_PARAMETER_SEPARATOR);
                row[ReadOnlyStrings.FIELD_EVENT_COMMENT] = DBNull.Value; //this particular bulk insert doesn't use the comment parameter.
                // Acknowledgment is read only when Acknowledged is true; otherwise DBNull.Value
                // leaves the three acknowledgment columns empty.
                row[ReadOnlyStrings.FIELD_EVENT_ACKNOWLEDGMENT_TIMESTAMP] = item.Acknowledged
                                                                                ? item.Acknowledgment.TimeStamp
                                                                                : DBNull.Value;
                row[ReadOnlyStrings.FIELD_EVENT_ACKNOWLEDGMENT_USER] = item.Acknowledged
                                                                           ? item.Acknowledgment.User
                                                                           : DBNull.Value;
                row[ReadOnlyStrings.FIELD_EVENT_ACKNOWLEDGMENT_COMMENT] = item.Acknowledged
                                                                              ? item.Acknowledgment.Comment
                                                                              : DBNull.Value;
                // The severity columns also require the item to be an ILantariaAlarmEventItem. Any
                // other item throws InvalidCastException here, after NewRow but before Rows.Add,
                // so the buffer keeps no partial row.
                row[ReadOnlyStrings.FIELD_EVENT_SEVERITY_FROM] = (int)((ILantariaAlarmEventItem)item).SeverityFrom;
                row[ReadOnlyStrings.FIELD_EVENT_SEVERITY_TO] = (int)((ILantariaAlarmEventItem)item).SeverityTo;
                row[ReadOnlyStrings.FIELD_EVENT_LAST_UPDATE] = item.LastUpdate;

                m_bulkCopyBuffer.Rows.Add(row);
                // With MaxBufferSize at 100, rows 1 to 99 only wait in memory, and the add that
                // brings the count to 100 calls WriteBuffer while the lock is still held.
                if (m_bulkCopyBuffer.Rows.Count >= MaxBufferSize)
                {
                    WriteBuffer();
                }
            }
        }

        /// <summary>
        /// Runs one prepared insert per item. Unlike the buffered path, which leaves the comment
        /// column empty, this path writes item.Comment.
        /// </summary>
        private void InsertWithCommand(ILantariaSystemGeneratedEventItem item)
        {
            m_insertCommand.Parameters[PRM_INSERT_CONFIGURATION_NODE_ID].Value =
                item.EntityIdentifier.ConfigurationNodeId;
            m_insertCommand.Parameters[PRM_INSERT_CONFIGURATION_NODE_REVISION].Value =
                item.EntityIdentifier.ConfigurationNodeRevision;
            m_insertCommand.Parameters[PRM_INSERT_DEFINITION_ID].Value = item.EntityIdentifier.DefinitionId;
            m_insertCommand.Parameters[PRM_INSERT_TIMESTAMP].Value = item.TimeStamp;
            // Values are bound by index, so setting COMMENT before PARAMETERS here does not affect
            // which parameter receives which value.
            m_insertCommand.Parameters[PRM_INSERT_COMMENT].Value = item.Comment;
            m_insertCommand.Parameters[PRM_INSERT_PARAMETERS].Value = Concat(item.Parameters,
                                                                             ReadOnlyStrings.STRING_PARAMETER_SEPARATOR);
            m_insertCommand.Parameters[PRM_INSERT_ACKNOWLEDGMENT_TIMESTAMP].Value = item.Acknowledged
                                                                                        ? item.Acknowledgment.TimeStamp
                                                                                        : null;
            m_insertCommand.Parameters[PRM_INSERT_ACKNOWLEDGMENT_USER].Value = item.Acknowledged
                                                                                   ? item.Acknowledgment.User
                                                                                   : null;
            m_insertCommand.Parameters[PRM_INSERT_ACKNOWLEDGMENT_COMMENT].Value = item.Acknowledged
                                                                                      ? item.Acknowledgment.Comment
                                                                                      : null;
            // As in the buffered path, the item must also be an ILantariaAlarmEventItem; otherwise
            // InvalidCastException is thrown before the insert runs.
            m_insertCommand.Parameters[PRM_INSERT_SEVERITY_FROM].Value = (int)((ILantariaAlarmEventItem)item).SeverityFrom;
            m_insertCommand.Parameters[PRM_INSERT_SEVERITY_TO].Value = (int)((ILantariaAlarmEventItem)item).SeverityTo;
            m_insertCommand.Parameters[PRM_INSERT_LAST_UPDATE].Value = item.LastUpdate;

            try
            {
                // Failures other than SAException pass through without being logged or wrapped.
                DatabaseAccessUtilities.ExecuteNonQueryCommand(m_insertCommand);
            }
            catch (SAException e)
            {
                _logger.Error(e);
                throw DatabaseAccessUtilities.WrapException(e);
            }
        }
    }
}
