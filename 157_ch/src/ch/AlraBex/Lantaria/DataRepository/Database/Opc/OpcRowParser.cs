/*
 * Turns one row of the OPC values table into an OpcDataItem by reading columns at fixed positions,
 * in the same order the writer fills them. The data entity is resolved through the cache's active
 * configuration, so each row is interpreted against whichever configuration is active when it is
 * read. The nullable value and original timestamp columns become null, and the result is cast to
 * the item type the caller asks for.
 */
using System;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Data.Opc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Opc
{
  /// <summary>
  /// A row parser for the table DataValuesOpc
  /// </summary>
  internal class OpcRowParser : IRowParser
  {
    #region const values
    /// <summary>
    /// These positions must match the column order used when rows are written.
    /// </summary>
    private const int COLUMN_INDEX_TIMESTAMP = 0;
    private const int COLUMN_INDEX_DIC_ID = 1;
    private const int COLUMN_INDEX_DIC_REVISION = 2;
    private const int COLUMN_INDEX_VALUE = 3;
    private const int COLUMN_INDEX_SEVERITYLEVEL = 4;
    private const int COLUMN_INDEX_QUALITY = 5;
    private const int COLUMN_INDEX_ORIGINAL_TIMESTAMP = 6;
    #endregion

    #region fields
    private readonly DataEntityCache m_dataEntityCache;
    #endregion

    #region constructor
    /// <summary>
    /// initialize the row parser with the data entity cache given in parameter
    /// </summary>
    public OpcRowParser(DataEntityCache dataEntityCache)
    {
      if (dataEntityCache == null)
      {
        throw new ArgumentNullException(global::StringTable.Get(10287));
      }

      m_dataEntityCache = dataEntityCache;
    }
    #endregion

    #region public methods

    /// <summary>
    /// Parses a single row.
    /// </summary>
    /// <typeparam name="TItem">The type of the item.</typeparam>
    /// <param name="reader">The reader.</param>
    /// <returns>data item containing the information of the current row</returns>
    public TItem ParseRow<TItem>(IDataReader reader) where TItem : class, ILantariaItem
    {
      if (reader == null)
      {
        throw new ArgumentNullException(global::StringTable.Get(10271));
      }

      int dataEntityId = reader.GetInt32(COLUMN_INDEX_DIC_ID);
      // The stored time is rebuilt from its ticks and marked as UTC without any conversion.
      DateTime timestamp = new DateTime(reader.GetDateTime(COLUMN_INDEX_TIMESTAMP).Ticks, DateTimeKind.Utc);
      // The active configuration id and the row's entity id are combined into the cache key.
      var identifier = IntegerToGuidHelper.Concat(m_dataEntityCache.GetActiveConfiguration().Id, dataEntityId);
      var entity = m_dataEntityCache.GetEntityForActiveConfiguration(identifier) as OpcDataEntity;
      // Also thrown when the entity exists but is not an OpcDataEntity.
      if (entity == null)
      {
        throw new FormatException(global::StringTable.Get(10262));
      }

      float? value = null;
      // A NULL value means the item has no measurement, so value stays null.
      if (!reader.IsDBNull(COLUMN_INDEX_VALUE))
      {
        value = reader.GetFloat(COLUMN_INDEX_VALUE);
      }

      byte qualityByte = reader.GetByte(COLUMN_INDEX_QUALITY);
      DateTime? originalDateTime = null;
      if (!reader.IsDBNull(COLUMN_INDEX_ORIGINAL_TIMESTAMP))
      {
        originalDateTime = new DateTime(reader.GetDateTime(COLUMN_INDEX_ORIGINAL_TIMESTAMP).Ticks, DateTimeKind.Utc);
      }

      try
      {
        var dataItem = new OpcDataItem(entity, timestamp, value, new OpcQuality(qualityByte), originalDateTime)
          {
            SeverityLevel = (SeverityLevel) reader.GetByte(COLUMN_INDEX_SEVERITYLEVEL)
          };
        // Casting through object allows the generic cast; a TItem that is not compatible with
        // OpcDataItem raises InvalidCastException, which is reported as NotSupportedException.
        return (TItem) (object) dataItem;
      }
      catch (InvalidCastException)
      {
        throw new NotSupportedException();
      }
    }
    #endregion
  }
}
