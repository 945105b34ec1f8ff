/*
 * Writes user-generated event rows through prepared insert and update commands held in the
 * inherited m_insertCommand and m_updateCommand fields. BuildInsertCommand and BuildUpdateCommand
 * create those commands with positional ? placeholders, and the PRM_ constants give each
 * parameter's index. Insert and Update fill the values by index and execute the command, logging
 * and wrapping any SAException. Buffered lot insert is not offered: the buffer mapping throws and
 * buffer initialization does nothing.
 */
using System;
using iAnywhere.Data.SQLAnywhere;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class UserEventsTableAccess : Event
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("UserEventsTableAccess");

        /// <summary>
        /// Indexes into m_insertCommand.Parameters. They must follow both the column order in
        /// BuildInsertCommand's SQL and the order of its Parameters.Add calls, because placeholders
        /// bind by position. For example, PRM_INSERT_TIMESTAMP is 3 because TimeStamp is the fourth
        /// column and p4 is the fourth parameter added.
        /// </summary>
        private const int PRM_INSERT_CONFIGURATION_NODE_ID = 0;
        private const int PRM_INSERT_CONFIGURATION_NODE_REVISION = 1;
        private const int PRM_INSERT_DEFINITION_ID = 2;
        private const int PRM_INSERT_TIMESTAMP = 3;
        private const int PRM_INSERT_COMMENT = 4;
        private const int PRM_INSERT_ACKNOWLEDGMENT_TIMESTAMP = 5;
        private const int PRM_INSERT_ACKNOWLEDGMENT_USER = 6;
        private const int PRM_INSERT_ACKNOWLEDGMENT_COMMENT = 7;
        private const int PRM_INSERT_MESSAGE = 8;
        private const int PRM_INSERT_LEVEL = 9;
        private const int PRM_INSERT_ACKNOWLEDGEABLE = 10;
        private const int PRM_INSERT_LAST_UPDATE = 11;
        private const int PRM_INSERT_USERNAME = 12;

        /// <summary>
        /// Indexes into m_updateCommand.Parameters, following the SET list and then the WHERE list
        /// of BuildUpdateCommand; the three row-identifying values take indexes 9 to 11 because the
        /// WHERE clause comes after the nine SET placeholders.
        /// </summary>
        private const int PRM_UPDATE_COMMENT = 0;
        private const int PRM_UPDATE_ACKNOWLEDGMENT_TIMESTAMP = 1;
        private const int PRM_UPDATE_ACKNOWLEDGMENT_USER = 2;
        private const int PRM_UPDATE_ACKNOWLEDGMENT_COMMENT = 3;
        private const int PRM_UPDATE_MESSAGE = 4;
        private const int PRM_UPDATE_LEVEL = 5;
        private const int PRM_UPDATE_ACKNOWLEDGEABLE = 6;
        private const int PRM_UPDATE_LAST_UPDATE = 7;
        private const int PRM_UPDATE_USERNAME = 8;
        private const int PRM_UPDATE_CONFIGURATION_NODE_ID = 9;
        private const int PRM_UPDATE_DEFINITION_ID = 10;
        private const int PRM_UPDATE_TIMESTAMP = 11;

        public UserEventsTableAccess(SAConnection connection)
            : base(connection, false, "Events")
        {
        }

        public override void Insert(ILantariaEventItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            // Values go into the one prepared command the instance keeps, replacing those of the
            // previous call; all 13 parameters are assigned here, so no stale value is left.
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_CONFIGURATION_NODE_ID].Value = item.EntityIdentifier.ConfigurationNodeId;
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_CONFIGURATION_NODE_REVISION].Value = item.EntityIdentifier.ConfigurationNodeRevision;
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_DEFINITION_ID].Value = item.EntityIdentifier.DefinitionId;
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_TIMESTAMP].Value = item.TimeStamp;
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_COMMENT].Value = item.Comment;
            // For an item that is not acknowledged, the three acknowledgment columns are written
            // as null and Acknowledgment is not read at all.
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_ACKNOWLEDGMENT_TIMESTAMP].Value = item.Acknowledged ? item.Acknowledgment.TimeStamp : null;
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_ACKNOWLEDGMENT_USER].Value = item.Acknowledged ? item.Acknowledgment.User : null;
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_ACKNOWLEDGMENT_COMMENT].Value = item.Acknowledged ? item.Acknowledgment.Comment : null;
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_MESSAGE].Value = item.Message;
            // The enum is stored as its integer value in the integer Level parameter.
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_LEVEL].Value = (Int32)item.Level;
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_ACKNOWLEDGEABLE].Value = item.IsAcknowledgeable;
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_LAST_UPDATE].Value = item.LastUpdate;
            // item must also implement ILantariaUserGeneratedEventItem; any other event item makes
            // this cast throw InvalidCastException before the command runs.
            m_insertCommand.Parameters[UserEventsTableAccess.PRM_INSERT_USERNAME].Value = ((ILantariaUserGeneratedEventItem)item).User;

            try
            {
                // Only SAException is logged and converted by
                // DatabaseAccessUtilities.WrapException; other exceptions propagate unchanged.
                DatabaseAccessUtilities.ExecuteNonQueryCommand(m_insertCommand);
            }
            catch (SAException x)
            {
                _logger.Error(x);
                throw DatabaseAccessUtilities.WrapException(x);
            }
        }

        public override void Update(ILantariaEventItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            // The row is found by ConfigurationNodeId, DefinitionId and TimeStamp, which appear
            // only in the WHERE clause, so an update cannot change them; ConfigurationNodeRevision
            // is neither set nor matched.
            m_updateCommand.Parameters[UserEventsTableAccess.PRM_UPDATE_COMMENT].Value = item.Comment;
            m_updateCommand.Parameters[UserEventsTableAccess.PRM_UPDATE_ACKNOWLEDGMENT_TIMESTAMP].Value = item.Acknowledged ? item.Acknowledgment.TimeStamp : null;
            m_updateCommand.Parameters[UserEventsTableAccess.PRM_UPDATE_ACKNOWLEDGMENT_USER].Value = item.Acknowledged ? item.Acknowledgment.User : null;
            m_updateCommand.Parameters[UserEventsTableAccess.PRM_UPDATE_ACKNOWLEDGMENT_COMMENT].Value = item.Acknowledged ? item.Acknowledgment.Comment : null;
            m_updateCommand.Parameters[UserEventsTableAccess.PRM_UPDATE_MESSAGE].Value = item.Message;
            m_updateCommand.Parameters[UserEventsTableAccess.PRM_UPDATE_LEVEL].Value = (Int32)item.Level;
            m_updateCommand.Parameters[UserEventsTableAccess.PRM_UPDATE_ACKNOWLEDGEABLE].Value = item.IsAcknowledgeable;
            m_updateCommand.Parameters[UserEventsTableAccess.PRM_UPDATE_LAST_UPDATE].Value = item.LastUpdate;
            m_updateCommand.Parameters[UserEventsTableAccess.PRM_UPDATE_CONFIGURATION_NODE_ID].Value = item.EntityIdentifier.ConfigurationNodeId;
            m_updateCommand.Parameters[UserEventsTableAccess.PRM_UPDATE_DEFINITION_ID].Value = item.EntityIdentifier.DefinitionId;
            m_updateCommand.Parameters[UserEventsTableAccess.PRM_UPDATE_TIMESTAMP].Value = item.TimeStamp;
            // The same cast as in Insert applies here: a non-user event item throws before the
            // update runs.
            m_updateCommand.Parameters[UserEventsTableAccess.PRM_UPDATE_USERNAME].Value = ((ILantariaUserGeneratedEventItem)item).User;

            try
            {
                DatabaseAccessUtilities.ExecuteNonQueryCommand(m_updateCommand);
            }
            catch (SAException x)
            {
                _logger.Error(x);
                throw DatabaseAccessUtilities.WrapException(x);
            }
        }

        protected override SACommand GetInsertCommand()
        {
            return this.m_insertCommand;
        }

        /// <summary>
        /// Throws in every case, so this table cannot be filled by buffered lot insert;
        /// InitializeBuffers accordingly sets up nothing.
        /// </summary>
        protected override Int32 GetBufferCommandMapping(out String[] commandColumnNames, out Int32[] commandColumnIndex, out String[] bufferColumnNames, out Int32[] bufferColumnIndex)
        {
            throw new NotSupportedException("Attempt to populate buffer by lot insert into table " + TableName + ", whereas table does not support buffering");
        }

        protected override void InitializeBuffers()
        {
            //No Buffer is Used
        }

        protected override void BuildInsertCommand()
        {
            // The column list and ? placeholders are positional, so the thirteen Parameters.Add
            // calls below must keep this column order. AcknowledgmentTime, UserId and UserComment
            // receive the acknowledgment timestamp, user and comment.
            this.m_insertCommand = base.BuildCommand(String.Format(@"insert into {0} (ConfigurationNodeId, ConfigurationNodeRevision, DefinitionId, TimeStamp, Comment, AcknowledgmentTime, UserId, UserComment, Message, Level, Acknowledgeable, LastUpdate, Username) values (?,?,?,?,?,?,?,?,?,?,?,?,?)", TableName));

            m_insertCommand.Parameters.Add("p1", SADbType.Integer);
            m_insertCommand.Parameters.Add("p2", SADbType.Integer);
            m_insertCommand.Parameters.Add("p3", SADbType.UniqueIdentifier);
            m_insertCommand.Parameters.Add("p4", SADbType.TimeStamp);
            // VarChar sizes are given per parameter: 1000 for comment, acknowledgment comment and
            // message, and 100 for the acknowledgment user and username.
            m_insertCommand.Parameters.Add("p5", SADbType.VarChar, 1000);
            m_insertCommand.Parameters.Add("p6", SADbType.TimeStamp);
            m_insertCommand.Parameters.Add("p7", SADbType.VarChar, 100);
            m_insertCommand.Parameters.Add("p8", SADbType.VarChar, 1000);
            m_insertCommand.Parameters.Add("p9", SADbType.VarChar, 1000);
            m_insertCommand.Parameters.Add("p10", SADbType.Integer);
            m_insertCommand.Parameters.Add("p11", SADbType.Bit);
            m_insertCommand.Parameters.Add("p12", SADbType.TimeStamp);
            m_insertCommand.Parameters.Add("p13", SADbType.VarChar, 100);

            // Prepare runs once the parameter list is complete; Insert afterwards only replaces
            // parameter values.
            this.m_insertCommand.Prepare();
        }

        protected override void BuildUpdateCommand()
        {
            // Nine SET placeholders are followed by three WHERE placeholders; the parameters below
            // are added in that same order, and the PRM_UPDATE_ constants index into it.
            base.m_updateCommand = BuildCommand(String.Format(@"update {0} set Comment = ?, AcknowledgmentTime = ?, UserId = ?, UserComment = ?, Message = ?, Level = ?, Acknowledgeable = ?, LastUpdate = ?, Username = ? where ConfigurationNodeId = ? and DefinitionId = ? and TimeStamp = ?", TableName));

            // fields
            m_updateCommand.Parameters.Add(@"fldComment", SADbType.VarChar, 1000);
            m_updateCommand.Parameters.Add(@"fldAcknowledgmentTimeStamp", SADbType.TimeStamp);
            m_updateCommand.Parameters.Add(@"fldAcknowledgmentUser", SADbType.VarChar, 100);
            m_updateCommand.Parameters.Add(@"fldAcknowledgmentComment", SADbType.VarChar, 1000);
            m_updateCommand.Parameters.Add(@"fldMessage", SADbType.VarChar, 1000);
            m_updateCommand.Parameters.Add(@"fldLevel", SADbType.Integer);
            m_updateCommand.Parameters.Add(@"fldAcknowledgeable", SADbType.Bit);
            m_updateCommand.Parameters.Add(@"fldLastUpdate", SADbType.TimeStamp);
            m_updateCommand.Parameters.Add(@"fldUsername", SADbType.VarChar, 100);
            // where
            m_updateCommand.Parameters.Add(@"whrConfigurationId", SADbType.Integer);
            m_updateCommand.Parameters.Add(@"whrDefinitionId", SADbType.UniqueIdentifier);
            m_updateCommand.Parameters.Add(@"whrTimeStamp", SADbType.TimeStamp);

            m_updateCommand.Prepare();
        }
    }
}
