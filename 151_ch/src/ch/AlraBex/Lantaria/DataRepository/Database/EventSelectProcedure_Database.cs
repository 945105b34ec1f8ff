/*
 * Builds one system-generated event item from the current row of a data reader. The row's integer
 * node id is combined with the active configuration's id, and that id is used with the revision
 * and definition id to look up the cached event entity. The item gets UTC time stamps, parameters
 * split on ";", a comment and, when the ack time stamp is set, an acknowledgment. Failures are
 * turned into FormatException, or into NotSupportedException for cast errors, and unexpected ones
 * are logged first.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class EventSelectProcedure_Database : RowParser
    {
        /// <summary>
        /// Positions in the result row, not names, so the select must return columns in exactly
        /// this order; it is the same ten-column order that EventUpdateQuery_Database inserts.
        /// </summary>
        private const int CONFIGURATION_NODE_ID_COLUMN_INDEX = 0;
        private const int CONFIGURATION_NODE_REVISION_COLUMN_INDEX = 1;
        private const int DEFINITION_ID_COLUMN_INDEX = 2;
        private const int TIME_STAMP_COLUMN_INDEX = 3;
        private const int PARAMETERS_COLUMN_INDEX = 4;
        private const int COMMENT_COLUMN_INDEX = 5;
        private const int ACK_TIME_STAMP_COLUMN_INDEX = 6;
        private const int ACK_USER_COLUMN_INDEX = 7;
        private const int ACK_COMMENT_COLUMN_INDEX = 8;
        private const int LAST_UPDATE_COLUMN_INDEX = 9;

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(EventSelectProcedure_Database).FullName);

        public EventSelectProcedure_Database(EventEntityCache eventEntityCache) : base(eventEntityCache)
        {
        }

        public override TItem ParseRow<TItem>(IDataReader reader)
        {
            try
            {
                // The table stores only a local integer node id; the full node id is derived from
                // the configuration that is active at parse time, so the same row resolves
                // differently if another configuration becomes active.
                var localNodeId = reader.GetInt32(CONFIGURATION_NODE_ID_COLUMN_INDEX);
                var configurationNodeRevision = reader.GetInt32(CONFIGURATION_NODE_REVISION_COLUMN_INDEX);

                var definitionId = reader.GetGuid(DEFINITION_ID_COLUMN_INDEX);

                var configurationNodeId = IntegerToGuidHelper.Concat(m_eventEntityCache.GetActiveConfiguration()
                    .Id, localNodeId);

                var cachedSystemEvent = GetEventEntity<ILantariaSystemGeneratedEventEntity>(
                    new LantariaEventEntityIdentifier(
                        configurationNodeId,
                        configurationNodeRevision,
                        definitionId));

                // A missing entity can arrive here as null or as KeyNotFoundException from the
                // lookup; both end as FormatException with the same EventEntityNotFound message.
                if (cachedSystemEvent == null)
                {
                    throw new FormatException(Resources.EventEntityNotFound);
                }

                // Rebuilding from Ticks keeps the stored clock time but marks it as UTC, so a
                // stored 10:00 becomes 10:00 UTC rather than being shifted from local time.
                var eventTimeStamp = new DateTime(reader.GetDateTime(TIME_STAMP_COLUMN_INDEX).Ticks, DateTimeKind.Utc);

                string[] parameters = null;
                // Parameters stay null for a NULL or empty column; RemoveEmptyEntries drops empty
                // pieces, so "a;;b;" becomes ["a", "b"].
                if (!reader.IsDBNull(PARAMETERS_COLUMN_INDEX))
                {
                    var s = reader.GetString(PARAMETERS_COLUMN_INDEX);
                    if (!string.IsNullOrEmpty(s))
                    {
                        parameters = s.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries);
                    }
                }

                var lastUpdate = new DateTime(
                    reader.GetDateTime(LAST_UPDATE_COLUMN_INDEX).Ticks,
                    DateTimeKind.Utc);

                // A NULL comment is read as an empty string, never null.
                var comment = reader.IsDBNull(COMMENT_COLUMN_INDEX) ? "" : reader.GetString(COMMENT_COLUMN_INDEX);

                var eventItem = new LantariaSystemGeneratedEventItem(
                    cachedSystemEvent,
                    eventTimeStamp,
                    lastUpdate,
                    comment,
                    true, // item data was written back to database
                    parameters);

                // The ack time stamp alone decides whether the event is acknowledged; when it is
                // set, the ack user is read as a string and a NULL there fails the parse; a NULL
                // ack comment is read as an empty string.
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

                // The cast goes through object because TItem is only known at run time; a TItem
                // that is not a LantariaSystemGeneratedEventItem throws InvalidCastException,
                // which the handler below reports as an unsupported schema.
                return (TItem)(object)eventItem;
            }
            catch (FormatException)
            {
                // Rethrown unchanged so the entity-not-found error above is neither logged nor
                // wrapped again by the general handler; this clause must stay ahead of the
                // Exception clause.
                throw;
            }
            catch (KeyNotFoundException e)
            {
                throw new FormatException(Resources.EventEntityNotFound, e);
            }
            catch (InvalidCastException)
            {
                // Column reads such as GetInt32 or GetGuid on a column of another type also throw
                // InvalidCastException, so a schema mismatch in any column ends up here.
                throw new NotSupportedException(string.Format(Resources.UnsupportedDatabaseSchema, typeof(TItem)));
            }
            catch (Exception e)
            {
                // Only failures not matched above are logged before being wrapped.
                _logger.Error(e);
                throw new FormatException(Resources.EventLoadFormatError, e);
            }
        }
    }
}
