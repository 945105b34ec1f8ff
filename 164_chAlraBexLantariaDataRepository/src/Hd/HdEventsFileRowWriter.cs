/*
 * Writes the common fixed-size event row (timestamp, node id, definition id, acknowledgment time,
 * lastUpdate, variable-size position) and the three common strings of the variable-size record.
 * HdAlarmEventsFileRowWriter calls both methods and then appends its own alarm fields.
 */
using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

public static class HdEventsFileRowWriter
{
    /// <summary>
    /// Forwards to HdEventsFileRow.RowSize, the same 64 bytes the reader uses.
    /// </summary>
    public static int RowSize => HdEventsFileRow.RowSize;

    /// <summary>
    /// Serializes an event row to binary..
    /// </summary>
    /// <param name="binaryWriter">The binaryWriter.</param>
    /// <param name="timeStamp">The times tamp.</param>
    /// <param name="lastUpdate">The last update.</param>
    /// <param name="configurationNodeId">The identifier.</param>
    /// <param name="eventDefinitionId">The event definition identifier.</param>
    /// <param name="acknowledgmentTimeStamp"></param>
    /// <param name="positionInVariableSizeDataStream"></param>
    public static void Serialize(BinaryWriter binaryWriter,
                                 DateTime timeStamp,
                                 DateTime lastUpdate,
                                 Guid configurationNodeId,
                                 Guid eventDefinitionId,
                                 DateTime acknowledgmentTimeStamp,
                                 long positionInVariableSizeDataStream)
    {
        // Only timeStamp must be UTC; a non-UTC value is rejected before any byte is written. The
        // other DateTime arguments are not checked.
        if(timeStamp.Kind != DateTimeKind.Utc)
            throw new ArgumentException("TimeStamp kind is required to be UTC", nameof(timeStamp));
        // lastUpdate and the position are written last. The reader expects the stream to start at
        // lastUpdate when it reaches this part of the row.
        HdHelper.SerializeDateTime(binaryWriter, timeStamp);
        HdHelper.SerializeGuid(binaryWriter, configurationNodeId);
        HdHelper.SerializeGuid(binaryWriter, eventDefinitionId);
        HdHelper.SerializeDateTime(binaryWriter, acknowledgmentTimeStamp);
        HdHelper.SerializeDateTime(binaryWriter, lastUpdate);

        // Written as a raw long. A value of -1 or lower tells the parser the row has no
        // variable-size record.
        binaryWriter.Write(positionInVariableSizeDataStream);
    }

    public static int SerializeVariableSizeData(BinaryWriter binaryWriter,
                                                string acknowledgmentUser,
                                                string acknowledgmentComment,
                                                string userComment)
    {
        // Each SerializeString result is added up, so the caller learns how many bytes the record
        // took in total.
        int sizeOfWrittenData = HdHelper.SerializeString(binaryWriter, acknowledgmentUser);

        sizeOfWrittenData += HdHelper.SerializeString(binaryWriter, acknowledgmentComment);

        sizeOfWrittenData += HdHelper.SerializeString(binaryWriter, userComment);

        return sizeOfWrittenData;
    }
}
