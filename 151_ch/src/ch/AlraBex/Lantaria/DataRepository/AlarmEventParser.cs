/*
 * Turns one row of an alarm event query into a LantariaAlarmEventItem, reading twelve columns by
 * fixed position. The device protocol id, revision and definition id are combined with the active
 * configuration from the shared EventEntityCache to look up the event entity that the item belongs
 * to. Timestamps are relabelled as UTC, and the parameter list is split on semicolons. An
 * acknowledgment is attached only when the acknowledgment timestamp column holds a value. Failures
 * are rethrown either as FormatException, which QueryBatchDataReader logs before skipping the row,
 * or as NotSupportedException, which ends its read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataRepository
{
	internal class AlarmEventParser : RowParser
	{
		#region ctor

		public AlarmEventParser(EventEntityCache eventEntityCache)
			: base (eventEntityCache)
		{
		}

		#endregion

		#region overrides

		/// <summary>
		/// Reads columns by position only, so the reader must return them in the order of the index
		/// constants below. The result is built as a LantariaAlarmEventItem and then cast to TItem.
		/// </summary>
		public override TItem ParseRow<TItem>(IDataReader reader)
		{
			try
			{
				var l_DeviceProtocolId =
					reader.GetInt32 (AlarmEventParser.CONFIGURATION_NODE_ID_COLUMN_INDEX);
				var l_DeviceProtocolRevision =
					reader.GetInt32 (AlarmEventParser.CONFIGURATION_NODE_REVISION_COLUMN_INDEX);
				var l_ChannelTypeId =
					reader.GetGuid (AlarmEventParser.DEFINITION_ID_COLUMN_INDEX);

				// The entity key needs a Guid node id, which is built from the active
				// configuration's Id and the integer protocol id read from column 0.
				var l_ConfigurationNodeId = IntegerToGuidHelper
					.Concat (
					this.m_eventEntityCache.GetActiveConfiguration ().Id,
					l_DeviceProtocolId);

				var l_EventEntity =
					this.GetEventEntity<ILantariaAlarmEventEntity> (
						new LantariaEventEntityIdentifier (
							l_ConfigurationNodeId,
							l_DeviceProtocolRevision,
							l_ChannelTypeId));

				// The stored value is taken tick for tick, and only its Kind is set to Utc. No
				// time zone conversion happens: for example, 10:00 read from the database stays
				// 10:00 UTC.
				var l_DateTime = new DateTime (
						reader.GetDateTime (AlarmEventParser.TIME_STAMP_COLUMN_INDEX).Ticks,
						DateTimeKind.Utc);

				var l_SeverityFrom = (SeverityLevel)reader.GetInt32 (AlarmEventParser.SEVERITY_FROM_COLUMN_INDEX);
				var l_SeverityTo = (SeverityLevel)reader.GetInt32 (AlarmEventParser.SEVERITY_TO_COLUMN_INDEX);

				// Stays null when the column is DBNull or empty. Otherwise "a;;b;" becomes { "a",
				// "b" }, because empty entries are dropped.
				string[] l_Parameters = null;
				if(!reader.IsDBNull (AlarmEventParser.PARAMETERS_COLUMN_INDEX))
				{
					var l_ParamList = reader.GetString (AlarmEventParser.PARAMETERS_COLUMN_INDEX);
					if(!string.IsNullOrEmpty (l_ParamList))
					{
						l_Parameters = l_ParamList.Split (new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
					}
				}

				var l_LastUpdate = new DateTime (
					reader.GetDateTime (AlarmEventParser.LAST_UPDATE_COLUMN_INDEX).Ticks,
					DateTimeKind.Utc);

				// A DBNull comment becomes an empty string, so this path never hands the item a
				// null comment.
				var l_Comment = reader.IsDBNull (AlarmEventParser.COMMENT_COLUMN_INDEX) ?
					"" :
					reader.GetString (AlarmEventParser.COMMENT_COLUMN_INDEX);
				var l_AlarmEventItem =
					new LantariaAlarmEventItem (
						l_EventEntity,
						l_DateTime,
						l_LastUpdate,
						isPersisted: true,
						l_SeverityFrom,
						l_SeverityTo,
						l_Comment,
						l_Parameters);

				// The acknowledgment timestamp decides whether an acknowledgment is attached at
				// all. The user and comment columns are read only in that case, and a DBNull
				// acknowledgment comment becomes string.Empty.
				if(!reader.IsDBNull (AlarmEventParser.ACK_TIME_STAMP_COLUMN_INDEX))
				{
					var l_AcknowledgementTimestamp =
						new DateTime (
							reader.GetDateTime (AlarmEventParser.ACK_TIME_STAMP_COLUMN_INDEX)
							.Ticks,
							DateTimeKind.Utc);
					var l_AcknowledgementUser =
						reader.GetString (AlarmEventParser.ACK_USER_COLUMN_INDEX);
					var l_AcknowledgementComment = reader.IsDBNull (AlarmEventParser.ACK_COMMENT_COLUMN_INDEX) ?
						string.Empty :
						reader.GetString (AlarmEventParser.ACK_COMMENT_COLUMN_INDEX);

					l_AlarmEventItem.Acknowledgment =
						new LantariaEventAcknowledgment (
							l_AcknowledgementTimestamp,
							l_AcknowledgementUser,
							l_AcknowledgementComment);
				}

				// The cast through object compiles for any TItem. If TItem cannot hold a
				// LantariaAlarmEventItem, it throws InvalidCastException, which is handled below.
				return (TItem)(object)l_AlarmEventItem;
			}
			catch(KeyNotFoundException ex)
			{
				// A missing cache key is reported as FormatException with the original as inner
				// exception, so QueryBatchDataReader.Read logs and skips this row.
				throw new FormatException ("Error caused by some keys not found in cache", ex);
			}
			catch(InvalidCastException)
			{
				// Any InvalidCastException in the block, including the one from the final cast,
				// becomes a NotSupportedException naming TItem. Because it is not a
				// FormatException, QueryBatchDataReader does not skip the row; it closes its
				// reader and rethrows, wrapping it in a data access exception unless it counts as
				// unwrappable.
				throw new NotSupportedException (
					string.Format (
						"Unable to parse row. The data structure '{0}' is not supported.",
						typeof(TItem)));
			}
			catch(Exception ex)
			{
				// Every other failure is logged here and also ends as a FormatException carrying
				// the original exception.
				_logger.Error (ex);

				throw new FormatException (Resources.UNABLE_TO_PARSE_DATA_ROW, ex);
			}
		}

		#endregion

		#region private variables

		/// <summary>
		/// Column positions in the reader passed to ParseRow; they must match the column order of
		/// the query that produced it.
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
		private const int SEVERITY_FROM_COLUMN_INDEX = 9;
		private const int SEVERITY_TO_COLUMN_INDEX = 10;
		private const int LAST_UPDATE_COLUMN_INDEX = 11;

		private static readonly Logger _logger =
			LoggerProvider.GetLogger (LoggerProvider.DatabaseRepository);

		#endregion

	} // class AlarmEventParser
} // namespace ch.AlraBex.Lantaria.DataRepository
