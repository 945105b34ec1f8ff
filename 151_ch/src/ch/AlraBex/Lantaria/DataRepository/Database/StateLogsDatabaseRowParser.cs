using System;
using System.Collections.Generic;
using System.Data;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    /// <summary>
    /// Defines a parser to translate database rows to LANTARIA objects.
    /// </summary>
    internal class StateLogsDatabaseRowParser : IRowParser
    {
        /// <summary>
        /// Define an instance logger for the class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(StateLogsDatabaseRowParser));

        /// <summary>
        /// Index for the timestamp begin column from database to be retrieved.
        /// </summary>
        private const int TIMESTAMP_BEGIN_COLUMN_INDEX = 0;

        /// <summary>
        /// Index for the configuration node id column from database to be retrieved.
        /// </summary>
        private const int CONFIGURATION_NODE_ID_COLUMN_INDEX = 1;

        /// <summary>
        /// Index for the configuration node revision column from database to be retrieved.
        /// </summary>
        private const int CONFIGURATION_NODE_REVISION_COLUMN_INDEX = 2;

        /// <summary>
        /// Index for the definition id column from database to be retrieved.
        /// </summary>
        private const int DEFINITION_ID_COLUMN_INDEX = 3;

        /// <summary>
        /// Index for the state value id column from database to be retrieved.
        /// </summary>
        private const int STATE_VALUE_ID_COLUMN_INDEX = 4;

        /// <summary>
        /// Index for the timestamp end column from database to be retrieved.
        /// </summary>
        private const int TIMESTAMP_END_COLUMN_INDEX = 5;

        /// <summary>
        /// The state entity cache.
        /// </summary>
        private readonly StateEntityCache m_statesManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="StateLogsDatabaseRowParser" /> class.
        /// </summary>
        /// <param name="statesManager"> The state entity cache manager. </param>
        /// <exception cref="ArgumentNullException">statesManager Cannot be null.</exception>
        public StateLogsDatabaseRowParser(StateEntityCache statesManager)
        {
            if (statesManager == null)
            {
                throw new ArgumentNullException("statesManager");
            }

            m_statesManager = statesManager;
        }

        /// <summary>
        /// Parses a row from the data base into an object.
        /// </summary>
        /// <param name="reader"> The reader from which the row will be read. </param>
        /// <returns> A lantaria item. </returns>
        public TItem ParseRow<TItem>(IDataReader reader) where TItem : class, ILantariaItem
        {
            try
            {
                // Columns are read by position, so the order of the selected fields in the query
                // builder must not change.
                int configurationNodeId = reader.GetInt32(CONFIGURATION_NODE_ID_COLUMN_INDEX);
                Guid definitionId = reader.GetGuid(DEFINITION_ID_COLUMN_INDEX);
                // The entity id combines the active configuration id with the stored node id, so
                // rows are resolved against the currently active configuration, not the stored
                // revision.
                Guid entityId = IntegerToGuidHelper.Concat(m_statesManager.GetActiveConfiguration().Id, configurationNodeId);

                ILantariaStateEntity entity = m_statesManager.GetEntity(entityId);
                DateTime timeStampBegin = reader.GetDateTime(TIMESTAMP_BEGIN_COLUMN_INDEX);
                // The stored timestamp is relabelled as UTC without any conversion of its ticks.
                timeStampBegin = new DateTime(timeStampBegin.Ticks, DateTimeKind.Utc);

                DateTime? timeStampEnd = null;
                // A null end marks a state still open; it is treated as lasting until now.
                if (!reader.IsDBNull(TIMESTAMP_END_COLUMN_INDEX))
                {
                    timeStampEnd = reader.GetDateTime(TIMESTAMP_END_COLUMN_INDEX);
                    timeStampEnd = new DateTime(timeStampEnd.Value.Ticks, DateTimeKind.Utc);
                }

                Guid stateValueId = reader.GetGuid(STATE_VALUE_ID_COLUMN_INDEX);
                var stateValue = entity.Definition.GetStateValue(stateValueId);
                // A missing state value is only logged; the item is still created with a null
                // state value.
                if (stateValue == null)
                {
                    _logger.Error("Looking for state {0}, which couldn't be found.", stateValueId);
                }

                // The final flag is true only for closed periods; open periods end at the current
                // time rounded to the millisecond.
                return timeStampEnd.HasValue
                    ? (TItem)(object)new LantariaStateItem(entity, stateValue, timeStampBegin, timeStampEnd.Value, true)
                    : (TItem)(object)new LantariaStateItem(entity, stateValue, timeStampBegin, LantariaEnvironment.Instance.Now.RoundAtMillisecond(), false);
            }
            catch (KeyNotFoundException keyNotFoundException)
            {
                throw new FormatException("The row information is not valid.", keyNotFoundException);
            }
            catch (InvalidCastException)
            {
                throw new NotSupportedException(string.Format("The export type {0} is not supported.", typeof(TItem)));
            }
            catch (Exception exception)
            {
                // Exceptions that must not be wrapped are rethrown unchanged; all others are
                // logged and reported as an invalid row.
                if (exception.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(exception);
                throw new FormatException("The row information is not valid.", exception);
            }
        }
    }
}
