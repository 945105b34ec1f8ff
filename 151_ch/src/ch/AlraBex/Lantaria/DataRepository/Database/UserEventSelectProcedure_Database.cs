/*
 * Builds one user-generated event item from the current row of a data reader. The entity is looked
 * up the same way as for system events, but message, level, acknowledgeable flag and user name
 * come from the row itself. NULL text columns become empty strings, and an acknowledgment is added
 * only when its time stamp is set. Lookup failures become FormatException, cast errors
 * NotSupportedException, and anything else is logged and wrapped as FormatException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class UserEventSelectProcedure_Database : RowParser
    {
        /// <summary>
        /// Positional indexes; the select must return these thirteen columns in exactly this order.
        /// </summary>
        private const int CONFIGURATION_NODE_ID_COLUMN_INDEX = 0;
        private const int CONFIGURATION_NODE_REVISION_COLUMN_INDEX = 1;
        private const int DEFINITION_ID_COLUMN_INDEX = 2;
        private const int TIME_STAMP_COLUMN_INDEX = 3;
        private const int COMMENT_COLUMN_INDEX = 4;
        private const int ACK_TIME_STAMP_COLUMN_INDEX = 5;
        private const int ACK_USER_COLUMN_INDEX = 6;
        private const int ACK_COMMENT_COLUMN_INDEX = 7;
        private const int MESSAGE_COLUMN_INDEX = 8;
        private const int LEVEL_COLUMN_INDEX = 9;
        private const int ACKNOWLEDGEABLE_COLUMN_INDEX = 10;
        private const int LAST_UPDATE_COLUMN_INDEX = 11;
        private const int USERNAME_COLUMN_INDEX = 12;

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(UserEventSelectProcedure_Database).FullName);

        public UserEventSelectProcedure_Database(EventEntityCache eventEntityCache) : base(eventEntityCache)
        {
        }

        public override TItem ParseRow<TItem>(IDataReader reader)
        {
            try
            {
                var localNodeId = reader.GetInt32(CONFIGURATION_NODE_ID_COLUMN_INDEX);
                // Combines the row's local node id with the id of the configuration active at
                // parse time.
                var configurationNodeId = IntegerToGuidHelper.Concat(m_eventEntityCache.GetActiveConfiguration().Id, localNodeId);
                var configurationNodeRevision = reader.GetInt32(CONFIGURATION_NODE_REVISION_COLUMN_INDEX);
                var definitionId = reader.GetGuid(DEFINITION_ID_COLUMN_INDEX);

                // Unlike the system-event parser, a null lookup result is not checked here; it is
                // passed straight to the item constructor.
                var userGeneratedEventEntity = GetEventEntity<ILantariaUserGeneratedEventEntity>(
                    new LantariaEventEntityIdentifier(
                        configurationNodeId,
                        configurationNodeRevision,
                        definitionId));

                var lastUpdate = new DateTime(
                    reader.GetDateTime(LAST_UPDATE_COLUMN_INDEX).Ticks,
                    DateTimeKind.Utc);

                // Both time stamps keep their stored clock time and are marked as UTC without
                // conversion.
                var eventTimeStamp = new DateTime(reader.GetDateTime(TIME_STAMP_COLUMN_INDEX).Ticks, DateTimeKind.Utc);

                var comment = reader.IsDBNull(COMMENT_COLUMN_INDEX) ? string.Empty : reader.GetString(COMMENT_COLUMN_INDEX);
                var message = reader.IsDBNull(MESSAGE_COLUMN_INDEX) ? string.Empty : reader.GetString(MESSAGE_COLUMN_INDEX);
                // The stored integer is cast directly, so a number with no named
                // LantariaEventLevel member still yields a value instead of an error.
                var level = (LantariaEventLevel)reader.GetInt32(LEVEL_COLUMN_INDEX);
                var acknowledgeable = reader.GetBoolean(ACKNOWLEDGEABLE_COLUMN_INDEX);
                // NULL user name, comment and message are all read as empty strings.
                var username = reader.IsDBNull(USERNAME_COLUMN_INDEX) ? string.Empty : reader.GetString(USERNAME_COLUMN_INDEX);

                var eventItem = new LantariaUserGeneratedEventItem(
                    userGeneratedEventEntity,
                    eventTimeStamp,
                    level,
                    acknowledgeable,
                    comment,
                    message,
                    username,
                    lastUpdate,
                    true);    // item data was written back to database

                // An acknowledgment exists only when the ack time stamp is set; then a NULL ack
                // user fails the parse, and a NULL ack comment is read as an empty string.
                if (!reader.IsDBNull(ACK_TIME_STAMP_COLUMN_INDEX))
                {
                    var ackTimeStamp =
                        new DateTime(reader.GetDateTime(ACK_TIME_STAMP_COLUMN_INDEX).Ticks, DateTimeKind.Utc);
                    var ackUser = reader.GetString(ACK_USER_COLUMN_INDEX);

                    eventItem.Acknowledgment = new LantariaEventAcknowledgment(
                        ackTimeStamp,
                        ackUser,
                        reader.IsDBNull(ACK_COMMENT_COLUMN_INDEX) ? "" : reader.GetString(ACK_COMMENT_COLUMN_INDEX));
                }

                // Passing through object allows the generic cast; an incompatible TItem throws
                // InvalidCastException, which is reported as an unsupported schema.
                return (TItem)(object)eventItem;
            }
            catch (KeyNotFoundException e)
            {
                throw new FormatException(Resources.EventEntityNotFound, e);
            }
            catch (InvalidCastException)
            {
                // Any column read with the wrong type also lands here, not only the final cast.
                throw new NotSupportedException(string.Format(Resources.UnsupportedDatabaseSchema, typeof(TItem)));
            }
            catch (Exception e)
            {
                _logger.Error(e);
                throw new FormatException(Resources.EventLoadFormatError, e);
            }
        }
    }
}
