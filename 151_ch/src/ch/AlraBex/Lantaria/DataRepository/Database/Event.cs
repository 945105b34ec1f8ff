/*
 * Writes event rows into one table over a SQL Anywhere connection through prepared commands that
 * are built once and reused. The constructor builds the update, delete and exists commands, and
 * builds the insert command only when bulk insert is off. Subclasses supply the insert and update
 * SQL and parameters through BuildInsertCommand and BuildUpdateCommand. Delete and Exists bind the
 * same four-part key (node id, revision, definition id, timestamp) by position, log any
 * SAException and rethrow it wrapped. Close releases the base resources and then disposes the
 * commands.
 */
using System;
using System.Data;
using iAnywhere.Data.SQLAnywhere;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal abstract class Event : DatabaseBaseWriterWithBulkInsert
    {
        /// <summary>
        /// MaxBufferSize returns this value, so in bulk mode the hundredth queued row triggers a
        /// write.
        /// </summary>
        private const int BULK_INSERT_BATCH_SIZE = 100;

        /// <summary>
        /// These are positions in the Parameters collections of the delete and exists commands and
        /// must match the Add order in BuildDeleteCommand and BuildExistsCommand; if either side is
        /// reordered, values bind to the wrong parameter.
        /// </summary>
        private const int PRM_CONFIGURATION_NODE_ID = 0;
        private const int PRM_CONFIGURATION_NODE_REVISION = 1;
        private const int PRM_DEFINITION_ID = 2;
        private const int PRM_TIMESTAMP = 3;
        public const string STRING_ARRAY_SEPARATOR = "|";

        private static readonly Logger _logger = LoggerProvider.GetLogger("Event");

        private readonly bool m_useBulkInsert;

        protected SACommand m_insertCommand;
        protected SACommand m_updateCommand;
        protected SACommand m_deleteCommand;
        protected SACommand m_existsCommand;

        protected override int MaxBufferSize
        {
            get { return BULK_INSERT_BATCH_SIZE; }
        }

        protected bool UseBulkInsert
        {
            get { return m_useBulkInsert; }
        }

        /// <summary>
        /// The Build methods run here, before any derived constructor body, so overrides may rely
        /// only on what base constructors have set, such as Connection and TableName.
        /// </summary>
        protected Event(SAConnection connection, bool useBulkInsert, string tableName)
            : base(connection, tableName)
        {
            m_useBulkInsert = useBulkInsert;

            if (!m_useBulkInsert)
            {
                BuildInsertCommand();
            }
            BuildUpdateCommand();
            BuildDeleteCommand();
            BuildExistsCommand();
        }

        public abstract void Insert(ILantariaEventItem item);
        public abstract void Update(ILantariaEventItem item);

        /// <summary>
        /// Returns true when at least one row was deleted and false when no row matched the key.
        /// Only SAException is logged and wrapped; other exceptions pass through unchanged.
        /// </summary>
        public virtual bool Delete(ILantariaEventItemIdentifier identifier)
        {
            if (identifier == null)
            {
                throw new ArgumentNullException("identifier");
            }

            m_deleteCommand.Parameters[PRM_CONFIGURATION_NODE_ID].Value = identifier.EntityIdentifier.ConfigurationNodeId;
            m_deleteCommand.Parameters[PRM_CONFIGURATION_NODE_REVISION].Value =
                identifier.EntityIdentifier.ConfigurationNodeRevision;
            m_deleteCommand.Parameters[PRM_DEFINITION_ID].Value = identifier.EntityIdentifier.DefinitionId;
            m_deleteCommand.Parameters[PRM_TIMESTAMP].Value = identifier.TimeStamp;

            try
            {
                return (DatabaseAccessUtilities.ExecuteNonQueryCommand(m_deleteCommand) > 0);
            }
            catch (SAException e)
            {
                _logger.Error(e);
                throw DatabaseAccessUtilities.WrapException(e);
            }
        }

        /// <summary>
        /// Each command is disposed and then nulled, so a second Close skips it. The null check
        /// also skips an insert command that was never built in bulk mode.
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

            if (m_deleteCommand != null)
            {
                m_deleteCommand.Dispose();
                m_deleteCommand = null;
            }

            if (m_existsCommand != null)
            {
                m_existsCommand.Dispose();
                m_existsCommand = null;
            }
        }

        protected abstract void BuildInsertCommand();

        protected abstract void BuildUpdateCommand();

        /// <summary>
        /// Any non-null scalar counts as found, so the query only has to return a row. All calls
        /// share one prepared command, so calls on one instance must not overlap.
        /// </summary>
        protected virtual bool Exists(ILantariaEventItemIdentifier identifier)
        {
            if (identifier == null)
            {
                throw new ArgumentNullException("identifier");
            }

            m_existsCommand.Parameters[PRM_CONFIGURATION_NODE_ID].Value = identifier.EntityIdentifier.ConfigurationNodeId;
            m_existsCommand.Parameters[PRM_CONFIGURATION_NODE_REVISION].Value =
                identifier.EntityIdentifier.ConfigurationNodeRevision;
            m_existsCommand.Parameters[PRM_DEFINITION_ID].Value = identifier.EntityIdentifier.DefinitionId;
            m_existsCommand.Parameters[PRM_TIMESTAMP].Value = identifier.TimeStamp;

            try
            {
                return (DatabaseAccessUtilities.ExecuteScalarCommand(m_existsCommand) != null);
            }
            catch (SAException e)
            {
                _logger.Error(e);
                throw DatabaseAccessUtilities.WrapException(e);
            }
        }

        /// <summary>
        /// Parameters are added in the order the PRM_ indexes expect, and the command is prepared
        /// once for every later Delete.
        /// </summary>
        protected virtual void BuildDeleteCommand()
        {
            m_deleteCommand = BuildCommand(string.Format(BulkCopyTemplates.EventDelete,
                                                         TableName));

            m_deleteCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_CONFIGURATION_NODE_ID, SADbType.Integer);
            m_deleteCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_CONFIGURATION_NODE_REVISION, SADbType.Integer);
            m_deleteCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_DEFINITION_ID, SADbType.UniqueIdentifier);
            m_deleteCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_TIMESTAMP, SADbType.TimeStamp);
            m_deleteCommand.Prepare();
        }

        protected virtual void BuildExistsCommand()
        {
            m_existsCommand = BuildCommand(string.Format(BulkCopyTemplates.EventExists,
                                                         TableName));

            m_existsCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_CONFIGURATION_NODE_ID, SADbType.Integer);
            m_existsCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_CONFIGURATION_NODE_REVISION, SADbType.Integer);
            m_existsCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_DEFINITION_ID, SADbType.UniqueIdentifier);
            m_existsCommand.Parameters.Add(ReadOnlyStrings.PARAMETER_EVENT_TIMESTAMP, SADbType.TimeStamp);
            m_existsCommand.Prepare();
        }

        /// <summary>
        /// Sets no parameters and does not call Prepare; each Build method adds its parameters and
        /// then prepares the command.
        /// </summary>
        protected SACommand BuildCommand(string commandText)
        {
            var command = Connection.CreateCommand();
            command.CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
            command.CommandType = CommandType.Text;
            command.CommandText = commandText;

            return command;
        }
    }
}
