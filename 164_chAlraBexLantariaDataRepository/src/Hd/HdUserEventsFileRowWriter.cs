/*
 * Writes user event rows. The fixed part is the shared row plus two bytes for level and
 * acknowledgeable flag. The variable-size block is the shared texts plus user name and message.
 * Empty text blocks are skipped entirely.
 */
using System;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  public static class HdUserEventsFileRowWriter
  {
    public static int RowSize
    {
      get
      {
        return global::HdUserEventsFileRow.RowSize;
      }
    }
    /// <summary>
    /// The two extra bytes follow the shared fields. They are read back in this order by
    /// HdUserEventsFileRow.TryParseRow.
    /// </summary>
    public static void Serialize(System.IO.BinaryWriter binaryWriter, DateTime timeStamp, DateTime lastUpdate, Guid configurationNodeId, Guid eventDefinitionId, LantariaEventLevel eventLevel, bool acknowledgeable, DateTime ackowledgmentTimeStamp, long positionInVariableSizeDataStream)
    {
      HdEventsFileRowWriter.Serialize(binaryWriter, timeStamp, lastUpdate, configurationNodeId, eventDefinitionId, ackowledgmentTimeStamp, positionInVariableSizeDataStream);

      // The level is narrowed to one byte. BinaryWriter stores the bool as one more byte, which
      // matches RowSize = shared + 1 + 1.
      binaryWriter.Write((byte)eventLevel);
      binaryWriter.Write(acknowledgeable);
    }

    /// <summary>
    /// Trims all five texts. If every one is null or empty, nothing is written and the method
    /// returns false with size 0. Otherwise it writes the shared block, then the name, then the
    /// message, and sums their byte counts.
    /// </summary>
    public static bool TrySerializeVariableSizeData(System.IO.BinaryWriter binaryWriter, string ackowledgmentUser, string ackowledgmentComment, string userComment, string userName, string userMessage, out int sizeOfWrittenVariableSizeData)
    {
      ackowledgmentUser = ackowledgmentUser?.Trim();
      ackowledgmentComment = ackowledgmentComment?.Trim();
      userComment = userComment?.Trim();
      userName = userName?.Trim();
      userMessage = userMessage?.Trim();

      if (string.IsNullOrEmpty(ackowledgmentUser) == true && string.IsNullOrEmpty(ackowledgmentComment) == true && string.IsNullOrEmpty(userComment) == true && string.IsNullOrEmpty(userName) == true && string.IsNullOrEmpty(userMessage) == true)
      {
        sizeOfWrittenVariableSizeData = 0;
        return false;
      }

      sizeOfWrittenVariableSizeData = HdEventsFileRowWriter.SerializeVariableSizeData(binaryWriter, ackowledgmentUser, ackowledgmentComment, userComment);
      sizeOfWrittenVariableSizeData += HdHelper.SerializeString(binaryWriter, userName);
      sizeOfWrittenVariableSizeData += HdHelper.SerializeString(binaryWriter, userMessage);

      return true;
    }
  }
}
