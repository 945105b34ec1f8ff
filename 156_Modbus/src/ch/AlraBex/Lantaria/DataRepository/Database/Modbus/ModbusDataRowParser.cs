/*
 * Turns one database row into a ModbusDataItem. The row's entity id is resolved against the
 * cache's active configuration, and the timestamp, an optional value and a severity level are read
 * by fixed column position. The cache handed to the constructor is the only state, and every parse
 * reads it.
 */
using System;
using System.Data;

using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Data.Modbus;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Modbus
{
    /// <summary>
    /// Reads rows whose columns follow the COLUMN_INDEX_* order. An entity id that is unknown in
    /// the active configuration fails the whole row.
    /// </summary>
    internal class ModbusDataRowParser : IRowParser
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataEntityCache">Cache with <see cref="ModbusDataEntity"/> items.</param>
        public ModbusDataRowParser(Common.Configuration.Cache.DataEntityCache dataEntityCache)
        {
            if (null == dataEntityCache)
            {
                throw new ArgumentNullException(nameof(dataEntityCache));
            }

            m_dataEntityCache = dataEntityCache;
        }

        #region IRowParser Members

        public TItem ParseRow<TItem>(IDataReader reader)
            where TItem : class, Common.Configuration.Items.ILantariaItem
        {
            // The entity lookup key is built by passing the active configuration's Id and the
            // row's entity id to IntegerToGuidHelper.Concat, so the same row can resolve to
            // another entity once the active configuration changes.
            int entityId = reader.GetInt32(COLUMN_INDEX_DIC_ID);
            Guid activeConfigurationGuid = IntegerToGuidHelper.Concat(m_dataEntityCache.GetActiveConfiguration().Id, entityId);
            ModbusDataEntity entity = m_dataEntityCache.GetEntityForActiveConfiguration(activeConfigurationGuid) as ModbusDataEntity;

            if (null == entity)
            {
                throw new FormatException(DatabaseTags.SharedResources.EntityIdInvalidForActiveConfiguration);
            }

            // Only the ticks are kept and the kind is set to Utc. The stored clock value is taken
            // as UTC without any time-zone conversion.
            DateTime timeStamp = new DateTime(reader.GetDateTime(COLUMN_INDEX_TIMESTAMP).Ticks, DateTimeKind.Utc);
            float? value = null;

            // A NULL value column gives a data item with a null value rather than failing.
            if (!reader.IsDBNull(COLUMN_INDEX_VALUE))
            {
                value = reader.GetFloat(COLUMN_INDEX_VALUE);
            }

            try
            {
                var dataItem = new ModbusDataItem(entity, timeStamp, value);
                dataItem.SeverityLevel = (SeverityLevel)reader.GetByte(COLUMN_INDEX_SEVERITYLEVEL);
                // The cast goes through object, so a TItem that ModbusDataItem cannot be cast to
                // raises InvalidCastException, which is reported as NotSupportedException.
                return (TItem)(object)dataItem;
            }
            catch (InvalidCastException)
            {
                throw new NotSupportedException();
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// Positions the query's select list must match: timestamp, entity id, revision, value,
        /// severity.
        /// </summary>
        private const int COLUMN_INDEX_TIMESTAMP = 0;
        private const int COLUMN_INDEX_DIC_ID = 1;
        private const int COLUMN_INDEX_DIC_REVISION = 2;
        private const int COLUMN_INDEX_VALUE = 3;
        private const int COLUMN_INDEX_SEVERITYLEVEL = 4;

        private readonly Common.Configuration.Cache.DataEntityCache m_dataEntityCache;

        #endregion
    }
}
