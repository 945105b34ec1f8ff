/*
 * Turns one split CSV row of a user-generated event into a fixed-size binary row plus a
 * variable-size block holding username, device, channel, transient data name and message. Entity
 * fields come first for file selection. Serialize reads the remaining fields and returns the fixed
 * row size.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
  internal class UserEventsCsvTransferablePackageRowParser: IEventsCsvTransferablePackageRowParser
  {
    #region Public Properties

    public LantariaEventType EventType => LantariaEventType.UserGenerated;

    #endregion Public Properties

    #region Public Methods

    public void ParseEntityInformation(String[] fieldValues, out Int32 entityId, out Int32 entityRevision, out Guid definitionId)
    {
      entityId = Int32.Parse(fieldValues[0]);
      entityRevision = Int32.Parse(fieldValues[1]);
      definitionId = new Guid(fieldValues[2]);
    }

    /// <summary>
    /// Reads up to index 12, so rows need at least thirteen fields.
    /// </summary>
    public Int32 Serialize(String[] fieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, Int64 variableSizeDataStreamPosition, Guid entityId, Guid definitionId, out DateTime timeStamp, out Int32 sizeOfWrittenVariableSizeData)
    {
      timeStamp = RowParserHelper.ParseTimeStamp(fieldValues[3]);

      var processingTimestamp = RowParserHelper.ParseTimeStamp(fieldValues[11]);

      // Only the exact value 1 marks the event acknowledged; "0" and "2" both give false, and a
      // value above 255 throws.
      var isAcknowledged = Byte.Parse(fieldValues[10]) == 1;

      // The flag is ignored, so an unacknowledged event with an empty time still serializes.
      RowParserHelper.TryParseTimeStamp(fieldValues[5], out DateTime acknowledgementTimestamp);
      var username = fieldValues[6];
      var deviceId = fieldValues[7];
      // The byte is cast without a range check, so values that match no LantariaEventLevel member still
      // pass through.
      var level = (LantariaEventLevel)Byte.Parse(fieldValues[9]);

      var channelName = fieldValues[4];
      var transientDataName = fieldValues[12];
      var message = fieldValues[8];

      // A failed text block leaves -1 as the stored position.
      var trySerializeResult = HdUserEventsFileRowWriter.TrySerializeVariableSizeData(variableSizeDataBinaryWriter, username, deviceId, channelName, transientDataName, message, out sizeOfWrittenVariableSizeData);
      HdUserEventsFileRowWriter.Serialize(
        binaryWriter, timeStamp, processingTimestamp,
        entityId, definitionId, level,
        isAcknowledged, acknowledgementTimestamp,
        trySerializeResult ? variableSizeDataStreamPosition : -1L);

      return HdUserEventsFileRowWriter.RowSize;
    }

    #endregion Public Methods
  }
}
