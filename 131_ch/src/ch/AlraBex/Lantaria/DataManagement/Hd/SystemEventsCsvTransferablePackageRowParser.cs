/*
 * Turns one split CSV row of a system-generated event into a fixed-size binary row plus a
 * variable-size text block. The first three fields identify the entity and the target file.
 * Serialize reads the rest and returns the fixed row size for the caller's size totals.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
  internal class SystemEventsCsvTransferablePackageRowParser: IEventsCsvTransferablePackageRowParser
  {
    #region Public Properties

    public LantariaEventType EventType => LantariaEventType.SystemGenerated;

    #endregion Public Properties

    #region Public Methods

    public void ParseEntityInformation(String[] fieldValues, out Int32 entityId, out Int32 entityRevision, out Guid definitionId)
    {
      entityId = Int32.Parse(fieldValues[0]);
      entityRevision = Int32.Parse(fieldValues[1]);
      definitionId = new Guid(fieldValues[2]);
    }

    /// <summary>
    /// Needs at least ten fields, with the processing time last at index 9.
    /// </summary>
    public Int32 Serialize(String[] fieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, Int64 variableSizeDataStreamPosition, Guid entityId, Guid definitionId, out DateTime timeStamp, out Int32 sizeOfWrittenVariableSizeData)
    {
      timeStamp = RowParserHelper.ParseTimeStamp(fieldValues[3]);

      var processingTimestamp = RowParserHelper.ParseTimeStamp(fieldValues[9]);

      // The success flag is ignored, so an empty or unreadable end time does not stop the row.
      RowParserHelper.TryParseTimeStamp(fieldValues[6], out DateTime endTimestamp);

      var name = fieldValues[7];
      var message = fieldValues[8];
      var relatedItemName = fieldValues[4];
      var configurationName = fieldValues[5];

      // If the text block cannot be written, -1 is stored in the fixed row instead of its
      // position.
      var trySerializeResult = HdSystemEventsFileRowWriter.TrySerializeVariableSizeData(variableSizeDataBinaryWriter, name, message, configurationName, relatedItemName, out sizeOfWrittenVariableSizeData);
      HdSystemEventsFileRowWriter.Serialize(
        binaryWriter, timeStamp, processingTimestamp,
        entityId, definitionId, endTimestamp,
        trySerializeResult ? variableSizeDataStreamPosition : -1L);

      return HdSystemEventsFileRowWriter.RowSize;
    }

    #endregion Public Methods
  }
}
