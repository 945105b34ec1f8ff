/*
 * Writes system-generated event items to a SQL Anywhere table, "SystemEvents" by default. Insert
 * skips items that already exist, then either adds a row to an in-memory DataTable buffer that is
 * written once it reaches MaxBufferSize, or runs a prepared single-row INSERT at once. Update
 * overwrites the changeable fields of one row through a prepared UPDATE. The commands, the buffer
 * and the column mapping all use one ten-column order, and all of them join Parameters with ";"
 * and leave the acknowledgment fields empty for unacknowledged items.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using iAnywhere.Data.SQLAnywhere;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class EventUpdateQuery_Database : Event
    {
        /// <summary>
        /// Indexes of the ten "?" placeholders in the INSERT; because the INSERT lists no columns,
        /// this order must also match the table's own column order.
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
        private const int PRM_INSERT_LAST_UPDATE = 9;

        /// <summary>
        /// Indexes of the UPDATE placeholders: six SET values first, then the three WHERE keys.
        /// </summary>
        private const int PRM_UPDATE_PARAMETERS = 0;
        private const int PRM_UPDATE_COMMENT = 1;
        private const int PRM_UPDATE_ACKNOWLEDGMENT_TIMESTAMP = 2;
        private const int PRM_UPDATE_ACKNOWLEDGMENT_USER = 3;
        private const int PRM_UPDATE_ACKNOWLEDGMENT_COMMENT = 4;
        private const int PRM_UPDATE_LAST_UPDATE = 5;
        private const int PRM_UPDATE_CONFIGURATION_NODE_ID = 6;
        private const int PRM_UPDATE_DEFINITION_ID = 7;
        private const int PRM_UPDATE_TIMESTAMP = 8;

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(EventUpdateQuery_Database).FullName);

        public EventUpdateQuery_Database(SAConnection connection)
            : this(connection, "SystemEvents")
        {
        }

        /// <summary>
        /// Lets a subclass reuse the same columns and commands against another table name.
        /// </summary>
        protected EventUpdateQuery_Database(SAConnection connection, string tableName)
            : base(connection, true, tableName)
        {
            InitializeBulkObjects();
        }

        /// <summary>
        /// Throws on null; an item whose Identifier already exists is skipped without error.
        /// Non-system-generated items fail with InvalidCastException at the casts below.
        /// </summary>
        public override void Insert(ILantariaEventItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (Exists(item.Identifier))
            {
                return;
            }

            if (UseBulkInsert)
            {
                // Add to buffer instead of single insert
                AddToBuffer((ILantariaSystemGeneratedEventItem)item);
            }
            else
            {
                // Perform a single transaction for insert
                InsertWithCommand((ILantariaSystemGeneratedEventItem)item);
            }
        }

        /// <summary>
        /// The UPDATE matches rows on node id, definition id and time stamp only; the node revision
        /// is not part of the WHERE clause and is never changed.
        /// </summary>
        public override void Update(ILantariaEventItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Concat returns null for a null or empty parameter array, so the column is written as
            // NULL rather than an empty string.
            m_updateCommand.Parameters[PRM_UPDATE_PARAMETERS].Value =
                Concat(((ILantariaSystemGeneratedEventItem)item).Parameters, ";");
            m_updateCommand.Parameters[PRM_UPDATE_COMMENT].Value = item.Comment;
            // All three acknowledgment values are null when the item is not acknowledged, so an
            // update can also clear an earlier acknowledgment.
            m_updateCommand.Parameters[PRM_UPDATE_ACKNOWLEDGMENT_TIMESTAMP].Value =
                item.Acknowledged ? item.Acknowledgment.TimeStamp : null;
            m_updateCommand.Parameters[PRM_UPDATE_ACKNOWLEDGMENT_USER].Value =
                item.Acknowledged ? (object)item.Acknowledgment.User : null;
            m_updateCommand.Parameters[PRM_UPDATE_ACKNOWLEDGMENT_COMMENT].Value =
                item.Acknowledged ? (object)item.Acknowledgment.Comment : null;
            m_updateCommand.Parameters[PRM_UPDATE_LAST_UPDATE].Value = item.LastUpdate;

            m_updateCommand.Parameters[PRM_UPDATE_CONFIGURATION_NODE_ID].Value = item.EntityIdentifier.ConfigurationNodeId;
            m_updateCommand.Parameters[PRM_UPDATE_DEFINITION_ID].Value = item.EntityIdentifier.DefinitionId;
            m_updateCommand.Parameters[PRM_UPDATE_TIMESTAMP].Value = item.TimeStamp;

            // Only SAException is logged and wrapped; any other exception passes through
            // unchanged.
            try
            {
                DatabaseAccessUtilities.ExecuteNonQueryCommand(m_updateCommand);
            }
            catch (SAException e)
            {
                _logger.Error(e);
                throw DatabaseAccessUtilities.WrapException(e, null);
            }
        }

        /// <summary>
        /// Column names and types here must agree with GetBufferCommandMapping and AddToBuffer,
        /// which refer to the same names. FileDataTable receives a Clone, which copies the schema
        /// but no rows.
        /// </summary>
        protected override void InitializeBuffers()
        {
            // Create buffer
            m_bulkCopyBuffer = new DataTable();
            m_bulkCopyBuffer.Columns.Add("ConfigurationNodeId", typeof(int));
            m_bulkCopyBuffer.Columns.Add("ConfigurationNodeRevision", typeof(int));
            m_bulkCopyBuffer.Columns.Add("DefinitionId", typeof(Guid));
            m_bulkCopyBuffer.Columns.Add("TimeStamp", typeof(DateTime));
            m_bulkCopyBuffer.Columns.Add("Parameters", typeof(string));
            m_bulkCopyBuffer.Columns.Add("Comment", typeof(string));
            m_bulkCopyBuffer.Columns.Add("AckTimeStamp", typeof(DateTime));
            m_bulkCopyBuffer.Columns.Add("AckUser", typeof(string));
            m_bulkCopyBuffer.Columns.Add("AckComment", typeof(string));
            m_bulkCopyBuffer.Columns.Add("LastUpdate", typeof(DateTime));
            FileDataTable = m_bulkCopyBuffer.Clone();
        }

        protected override void BuildInsertCommand()
        {
            // Prepared once; later inserts only set parameter values, so the one command object is
            // reused for every insert.
            m_insertCommand = BuildCommand(string.Format(@"INSERT INTO {0} VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", TableName));

            m_insertCommand.Parameters.Add(PRM_INSERT_CONFIGURATION_NODE_ID.ToString(), SADbType.Integer);
            m_insertCommand.Parameters.Add(PRM_INSERT_CONFIGURATION_NODE_REVISION.ToString(), SADbType.Integer);
            m_insertCommand.Parameters.Add(PRM_INSERT_DEFINITION_ID.ToString(), SADbType.UniqueIdentifier);
            m_insertCommand.Parameters.Add(PRM_INSERT_TIMESTAMP.ToString(), SADbType.TimeStamp);
            // Parameters, Comment and AckComment are declared with size 1000 and AckUser with size
            // 100.
            m_insertCommand.Parameters.Add(PRM_INSERT_PARAMETERS.ToString(), SADbType.VarChar, 1000);
            m_insertCommand.Parameters.Add(PRM_INSERT_COMMENT.ToString(), SADbType.VarChar, 1000);
            m_insertCommand.Parameters.Add(PRM_INSERT_ACKNOWLEDGMENT_TIMESTAMP.ToString(), SADbType.TimeStamp);
            m_insertCommand.Parameters.Add(PRM_INSERT_ACKNOWLEDGMENT_USER.ToString(), SADbType.VarChar, 100);
            m_insertCommand.Parameters.Add(PRM_INSERT_ACKNOWLEDGMENT_COMMENT.ToString(), SADbType.VarChar, 1000);
            m_insertCommand.Parameters.Add(PRM_INSERT_LAST_UPDATE.ToString(), SADbType.TimeStamp);

            m_insertCommand.Prepare();
        }

        protected override void BuildUpdateCommand()
        {
            m_updateCommand =
                BuildCommand(string.Format(
                    @"UPDATE {0} SET Parameters = ?, Comment = ?, AckTimeStamp = ?, AckUser = ?, AckComment = ?, LastUpdate = ? WHERE ConfigurationNodeId = ? AND DefinitionId = ? AND TimeStamp = ?",
                    TableName));

            m_updateCommand.Parameters.Add(PRM_UPDATE_PARAMETERS.ToString(), SADbType.VarChar, 1000);
            m_updateCommand.Parameters.Add(PRM_UPDATE_COMMENT.ToString(), SADbType.VarChar, 1000);
            m_updateCommand.Parameters.Add(PRM_UPDATE_ACKNOWLEDGMENT_TIMESTAMP.ToString(), SADbType.TimeStamp);
            m_updateCommand.Parameters.Add(PRM_UPDATE_ACKNOWLEDGMENT_USER.ToString(), SADbType.VarChar, 100);
            m_updateCommand.Parameters.Add(PRM_UPDATE_ACKNOWLEDGMENT_COMMENT.ToString(), SADbType.VarChar, 1000);
            m_updateCommand.Parameters.Add(PRM_UPDATE_LAST_UPDATE.ToString(), SADbType.TimeStamp);
            m_updateCommand.Parameters.Add(PRM_UPDATE_CONFIGURATION_NODE_ID.ToString(), SADbType.Integer);
            m_updateCommand.Parameters.Add(PRM_UPDATE_DEFINITION_ID.ToString(), SADbType.UniqueIdentifier);
            m_updateCommand.Parameters.Add(PRM_UPDATE_TIMESTAMP.ToString(), SADbType.TimeStamp);

            m_updateCommand.Prepare();
        }

        /// <summary>
        /// Hands the base class the same prepared insert command that InsertWithCommand uses.
        /// </summary>
        protected override SACommand GetInsertCommand()
        {
            return m_insertCommand;
        }

        /// <summary>
        /// Buffer and command columns share the same ten names, copied one to one, and both index
        /// arrays are null, so mapping is by name only; the return value is the column count, 10.
        /// </summary>
        protected override int GetBufferCommandMapping(out string[] commandColumnNames, out int[] commandColumnIndex, out string[] bufferColumnNames, out int[] bufferColumnIndex)
        {
            commandColumnIndex = null;
            bufferColumnIndex = null;

            bufferColumnNames = new[]
            {
                "ConfigurationNodeId",
                "ConfigurationNodeRevision",
                "DefinitionId",
                "TimeStamp",
                "Parameters",
                "Comment",
                "AckTimeStamp",
                "AckUser",
                "AckComment",
                "LastUpdate"
            };

            commandColumnNames = new string[bufferColumnNames.Length];
            bufferColumnNames.CopyTo(commandColumnNames, 0);

            return bufferColumnNames.Length;
        }

        /// <summary>
        /// Joins with the separator and returns null, not "", for null or empty input:
        /// ["a","b","c"] gives "a;b;c". An element that contains ";" or is empty does not survive
        /// the split on read: ["a",""] gives "a;" and reads back as ["a"].
        /// </summary>
        protected static string Concat(string[] array, string separator)
        {
            if (array == null || array.Length == 0)
            {
                return null;
            }

            var b = new StringBuilder();
            b.Append(array[0]);
            for (var i = 1; i < array.Length; i++)
            {
                b.Append(separator);
                b.Append(array[i]);
            }

            return b.ToString();
        }

        /// <summary>
        /// The lock on the buffer keeps row additions and the size-triggered write from
        /// interleaving between threads.
        /// </summary>
        private void AddToBuffer(ILantariaSystemGeneratedEventItem item)
        {
            lock (m_bulkCopyBuffer)
            {
                DataRow rowData = m_bulkCopyBuffer.NewRow();
                rowData["ConfigurationNodeId"] = item.EntityIdentifier.ConfigurationNodeId;
                rowData["ConfigurationNodeRevision"] = item.EntityIdentifier.ConfigurationNodeRevision;
                rowData["DefinitionId"] = item.EntityIdentifier.DefinitionId;
                rowData["TimeStamp"] = item.TimeStamp;
                rowData["Parameters"] = Concat(item.Parameters, ";");
                rowData["Comment"] = item.Comment;
                // Missing acknowledgment values go into the DataRow as DBNull.Value, where the
                // command paths use null.
                rowData["AckTimeStamp"] = item.Acknowledged ? item.Acknowledgment.TimeStamp : DBNull.Value;
                rowData["AckUser"] = item.Acknowledged ? item.Acknowledgment.User : DBNull.Value;
                rowData["AckComment"] = item.Acknowledged ? item.Acknowledgment.Comment : DBNull.Value;
                rowData["LastUpdate"] = item.LastUpdate;

                m_bulkCopyBuffer.Rows.Add(rowData);

                // The add that brings the count to MaxBufferSize triggers the write while the lock
                // is still held; with MaxBufferSize 500, the 500th buffered item writes the batch.
                if (m_bulkCopyBuffer.Rows.Count >= MaxBufferSize)
                {
                    // Write the buffer's data to the database
                    WriteBuffer();
                }
            }
        }

        /// <summary>
        /// Sets all ten insert parameters in INSERT order, then executes right away without
        /// buffering.
        /// </summary>
        private void InsertWithCommand(ILantariaSystemGeneratedEventItem item)
        {
            m_insertCommand.Parameters[PRM_INSERT_CONFIGURATION_NODE_ID].Value = item.EntityIdentifier.ConfigurationNodeId;
            m_insertCommand.Parameters[PRM_INSERT_CONFIGURATION_NODE_REVISION].Value = item.EntityIdentifier.ConfigurationNodeRevision;
            m_insertCommand.Parameters[PRM_INSERT_DEFINITION_ID].Value = item.EntityIdentifier.DefinitionId;
            m_insertCommand.Parameters[PRM_INSERT_TIMESTAMP].Value = item.TimeStamp;
            m_insertCommand.Parameters[PRM_INSERT_PARAMETERS].Value = Concat(item.Parameters, ";");
            m_insertCommand.Parameters[PRM_INSERT_COMMENT].Value = item.Comment;
            m_insertCommand.Parameters[PRM_INSERT_ACKNOWLEDGMENT_TIMESTAMP].Value = item.Acknowledged ? item.Acknowledgment.TimeStamp : null;
            m_insertCommand.Parameters[PRM_INSERT_ACKNOWLEDGMENT_USER].Value = item.Acknowledged ? (object)item.Acknowledgment.User : null;
            m_insertCommand.Parameters[PRM_INSERT_ACKNOWLEDGMENT_COMMENT].Value = item.Acknowledged ? (object)item.Acknowledgment.Comment : null;
            m_insertCommand.Parameters[PRM_INSERT_LAST_UPDATE].Value = item.LastUpdate;

            try
            {
                // SAException handling matches Update: log, then rethrow the wrapped exception.
                DatabaseAccessUtilities.ExecuteNonQueryCommand(m_insertCommand);
            }
            catch (SAException e)
            {
                _logger.Error(e);
                throw DatabaseAccessUtilities.WrapException(e, null);
            }
        }
    }
}
