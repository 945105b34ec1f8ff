/*
 * Turns one split CSV row of an alarm event into a fixed-size binary row plus a variable-size text
 * block, which the events importer writes into an open file pair. ParseEntityInformation reads the
 * first three fields so the caller can pick the target file. Serialize then reads the remaining
 * fields and returns the fixed row size so the caller can track how much each file has grown.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
  internal class AlarmEventsCsvTransferablePackageRowParser: IEventsCsvTransferablePackageRowParser
  {
    public LantariaEventType EventType => LantariaEventType.Alarm;

    public void ParseEntityInformation(String[] fieldValues, out Int32 entityId, out Int32 entityRevision, out Guid definitionId)
    {
      entityId = Int32.Parse(fieldValues[0]);
      entityRevision = Int32.Parse(fieldValues[1]);
      definitionId = new Guid(fieldValues[2]);
    }

    /// <summary>
    /// Text fields go to the variable-size stream first; if that fails, the fixed row stores -1 in
    /// place of the position. entityId here is the GUID built by the caller, not the integer read
    /// from field 0.
    /// </summary>
    public Int32 Serialize(String[] fieldValues, BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, Int64 variableSizeDataStreamPosition, Guid entityId, Guid definitionId, out DateTime timeStamp, out Int32 sizeOfWrittenVariableSizeData)
    {
      timeStamp = RowParserHelper.ParseTimeStamp(fieldValues[3]);

      var processingTimestamp = RowParserHelper.ParseTimeStamp(fieldValues[11]);
      var metricSeverity = new SeverityLevel(Byte.Parse(fieldValues[9]));
      var imperialSeverity = new SeverityLevel(Byte.Parse(fieldValues[10]));
      RowParserHelper.TryParseTimeStamp(fieldValues[6], out DateTime endTimestamp);

      var measurementName = fieldValues[7];
      var comment = fieldValues[8];
      var conditionName = fieldValues[4];
      var configurationName = fieldValues[5];

      var trySerializeResult = HdAlarmEventsFileRowWriter.TrySerializeVariableSizeData(variableSizeDataBinaryWriter, measurementName, comment, configurationName, conditionName, out sizeOfWrittenVariableSizeData);
      HdAlarmEventsFileRowWriter.Serialize(
            binaryWriter, timeStamp, processingTimestamp,
            entityId, definitionId, metricSeverity, imperialSeverity, endTimestamp,
            trySerializeResult ? variableSizeDataStreamPosition : -1L);

      return HdAlarmEventsFileRowWriter.RowSize;
    }
  }
}
