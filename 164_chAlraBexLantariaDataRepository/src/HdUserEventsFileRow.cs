/*
 * Defines the fixed and variable-size layout of a user event row on top of the shared event row.
 * The fixed part appends a one-byte level and a one-byte acknowledgeable flag. It can be read
 * fully, or, for level filtering in the counter, by skipping straight to the level. The
 * variable-size block appends user name and message after the shared texts.
 */
using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;


static class HdUserEventsFileRow
{
  #region Fields

  /// <summary>
  /// Key used by HdUserEventsFilesReaderFactory.
  /// </summary>
  public static readonly System.Version FileVersion      = new System.Version(2, 0);
  // 1 byte for the event level
  // 1 byte for IsAcknowledgeable
  public static readonly int            RowSize          = HdEventsFileRow.RowSize + 1 + 1;

  static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(56861));

  /// <summary>
  /// The out values are defaulted first so they are assigned on every early return. The method
  /// reads the shared fields, then the level, then the flag, and stops at the first failure. Only
  /// the two extra fields log their own errors.
  /// </summary>
  public static bool TryParseRow(System.IO.BinaryReader binaryReader, out DateTime updateTime, out long positionInVariableSizeDataStream, out LantariaEventLevel eventLevel, out bool acknowledgeable)
  {
    eventLevel = default(LantariaEventLevel);
    acknowledgeable = false;

    if (HdEventsFileRow.TryParseRow(binaryReader, out updateTime, out positionInVariableSizeDataStream) is false)
    {
      return false;
    }

    if (HdHelper.TryDeserializeEventLevel(binaryReader, out eventLevel) == false)
    {
      _logger.Error(global::StringTable.Get(56974));
      return false;
    }
    
    if (HdHelper.TryDeserializeBoolean(binaryReader, out acknowledgeable) == false)
    {      
      _logger.Error(global::StringTable.Get(56938));
      return false;
    }

    return true;
  }

  /// <summary>
  /// Reads only the level and consumes 16 + level + 1 bytes. The acknowledgeable byte is skipped
  /// unread. The final seek runs even when the level fails to parse.
  /// </summary>
  public static bool TryParseRow(System.IO.BinaryReader binaryReader, out LantariaEventLevel eventLevel)
  {
    // Skip to event level
    binaryReader.BaseStream.Seek(16, System.IO.SeekOrigin.Current);

    var result = HdHelper.TryDeserializeEventLevel(binaryReader, out eventLevel);
    binaryReader.BaseStream.Seek(1, System.IO.SeekOrigin.Current);

    return result;
  }

  /// <summary>
  /// Seeks to the absolute offset, then reads the shared texts, name and message in write order,
  /// stopping at the first failure.
  /// </summary>
  public static bool TryParseVariableSizeDataRow(System.IO.BinaryReader binaryReader, long positionInVariableSizeDataStream, out string acknowledgmentUser, out string acknowledgmentComment, out string userComment, out string userName, out string userMessage)
  {    
    binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

    // Pre-assigned because the && chain may stop before these are read.
    userName = null;
    userMessage = null;

    return HdEventsFileRow.TryParseVariableSizeDataRow(binaryReader, out acknowledgmentUser, out acknowledgmentComment, out userComment)
           && HdHelper.TryDeserializeString(binaryReader, out userName)
           && HdHelper.TryDeserializeString(binaryReader, out userMessage);
  }

  #endregion
}
