/*
 * Defines the row format for system events as a thin layer over the shared event row, together
 * with the matching writer. The fixed part of a row is handled entirely by HdEventsFileRow and
 * HdEventsFileRowWriter. The variable-size block holds the three shared texts followed by one
 * extra string of joined parameters, and the reader and writer must keep that order.
 */
using System;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

static class HdSystemEventsFileRow
{
  #region Fields

  /// <summary>
  /// Key under which HdSystemEventsFilesReaderFactory registers its reader and counter.
  /// </summary>
  public static readonly System.Version FileVersion      = new System.Version(2, 0);
  /// <summary>
  /// No fields are added to the fixed part, unlike the user event row, which adds two bytes.
  /// </summary>
  public static readonly int            RowSize          = HdEventsFileRow.RowSize;

  public static bool TryParseRow(System.IO.BinaryReader binaryReader, out DateTime updateTime, out long positionInVariableSizeDataStream)
  {
    return HdEventsFileRow.TryParseRow(binaryReader, out updateTime, out positionInVariableSizeDataStream);
  }

  /// <summary>
  /// Seeks to the absolute offset itself, so the caller need not position the reader. Returns false
  /// as soon as any of the four strings fails to read.
  /// </summary>
  public static bool TryParseVariableSizeDataRow(System.IO.BinaryReader binaryReader, long positionInVariableSizeDataStream, out string acknowledgmentUser, out string acknowledgmentComment, out string userComment, out string parameters)
  {
    binaryReader.BaseStream.Position = positionInVariableSizeDataStream;

    // The && below short-circuits, so parameters must already be assigned when the shared parse
    // fails.
    parameters = null;

    return HdEventsFileRow.TryParseVariableSizeDataRow(binaryReader, out acknowledgmentUser, out acknowledgmentComment, out userComment)
           && HdHelper.TryDeserializeString(binaryReader, out parameters);
  }

  #endregion
}

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{  
  public class HdSystemEventsFileRowWriter
  {    
    public static int RowSize
    {
      get
      {
        // The global qualifier picks the top-level row class above from inside this namespace.
        return global::HdSystemEventsFileRow.RowSize;
      }
    }

    public static void Serialize(System.IO.BinaryWriter binaryWriter, DateTime timeStamp, DateTime lastUpdate, Guid configurationNodeId, Guid eventDefinitionId, DateTime ackowledgmentTimeStamp, long positionInVariableSizeDataStream)
    {
      HdEventsFileRowWriter.Serialize(binaryWriter, timeStamp, lastUpdate, configurationNodeId, eventDefinitionId, ackowledgmentTimeStamp, positionInVariableSizeDataStream);
    }

    /// <summary>
    /// Each text is trimmed first. When all four end up null or empty, nothing is written, the size
    /// is 0 and the method returns false; a user of "  ", for example, counts as empty. Otherwise
    /// the size is the sum of the byte counts returned by both calls.
    /// </summary>
    public static bool TrySerializeVariableSizeData(System.IO.BinaryWriter binaryWriter, string ackowledgmentUser, string ackowledgmentComment, string userComment, string parameters, out int sizeOfWrittenVariableSizeData)
    {
      ackowledgmentUser = ackowledgmentUser?.Trim();
      ackowledgmentComment = ackowledgmentComment?.Trim();
      userComment = userComment?.Trim();
      parameters = parameters?.Trim();

      if (string.IsNullOrEmpty(ackowledgmentUser) == true && string.IsNullOrEmpty(ackowledgmentComment) == true && string.IsNullOrEmpty(userComment) == true && string.IsNullOrEmpty(parameters) == true)
      {
        sizeOfWrittenVariableSizeData = 0;
        return false;
      }

      sizeOfWrittenVariableSizeData = HdEventsFileRowWriter.SerializeVariableSizeData(binaryWriter, ackowledgmentUser, ackowledgmentComment, userComment);
      // Parameters go last, where TryParseVariableSizeDataRow reads them.
      sizeOfWrittenVariableSizeData += HdHelper.SerializeString(binaryWriter, parameters);

      return true;
    }

  }
}
