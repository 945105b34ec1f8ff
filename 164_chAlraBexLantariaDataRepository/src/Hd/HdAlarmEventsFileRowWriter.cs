/*
 * Writes one alarm event to the events files. It writes a fixed-size row and, when there is any
 * text to keep, a record in the variable-size data stream. Serialize lets HdEventsFileRowWriter
 * write the common event fields, then appends the two severity levels.
 * TrySerializeVariableSizeData trims its four strings and writes nothing when all of them end up
 * null or empty. Otherwise it writes the three common strings through
 * HdEventsFileRowWriter.SerializeVariableSizeData, then the parameters string, and reports the
 * total byte count.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

public static class HdAlarmEventsFileRowWriter
{
    /// <summary>
    /// Taken from the reader, so the writer and the parser always use the same row width (the
    /// common row plus the two severity bytes).
    /// </summary>
    public static int RowSize => HdAlarmEventsFileV2Reader.RowSize;

    public static void Serialize(BinaryWriter               binaryWriter,
                                 DateTime                   timeStamp,
                                 DateTime                   lastUpdate,
                                 Guid                       configurationNodeId,
                                 Guid                       eventDefinitionId,
                                 SeverityLevel              severityLevelFrom,
                                 SeverityLevel              severityLevelTo,
                                 DateTime                   ackowledgmentTimeStamp,
                                 long                       positionInVariableSizeDataStream)
    {
        // The common fields must come first. HdAlarmEventsFileV2Reader.TryParseRow reads them
        // through HdEventsFileRow before it reads the severities.
        HdEventsFileRowWriter.Serialize(binaryWriter,
                                        timeStamp,
                                        lastUpdate,
                                        configurationNodeId,
                                        eventDefinitionId,
                                        ackowledgmentTimeStamp,
                                        positionInVariableSizeDataStream);
        // additional parameters
        binaryWriter.Write(severityLevelFrom.Value);
        // severityLevelTo must stay the last field. The single-severity TryParseRow overload
        // reaches it by skipping a fixed 17 bytes, so reordering would break both read paths.
        binaryWriter.Write(severityLevelTo.Value);
    }

    public static bool TrySerializeVariableSizeData(BinaryWriter binaryWriter,
                                                    string       ackowledgmentUser,
                                                    string       ackowledgmentComment,
                                                    string       userComment,
                                                    string       parameters,
                                                    out int      sizeOfWrittenVariableSizeData)
    {
        // Trimming first makes whitespace-only values count as empty in the check below.
        ackowledgmentUser = ackowledgmentUser?.Trim();
        ackowledgmentComment = ackowledgmentComment?.Trim();
        userComment = userComment?.Trim();
        parameters = parameters?.Trim();
        // If all four strings are empty, the variable-size stream gets no record and the size is
        // 0. The false return lets the caller know nothing was written.
        if (string.IsNullOrEmpty(ackowledgmentUser) && string.IsNullOrEmpty(ackowledgmentComment) && string.IsNullOrEmpty(userComment) && string.IsNullOrEmpty(parameters))
        {
            sizeOfWrittenVariableSizeData = 0;
            return false;
        }

        // Once any one string is non-empty, all four are written in a fixed order, including the
        // empty ones. The reader expects them in this order.
        sizeOfWrittenVariableSizeData = HdEventsFileRowWriter.SerializeVariableSizeData(binaryWriter, ackowledgmentUser, ackowledgmentComment, userComment);

        // parameters as specific information
        sizeOfWrittenVariableSizeData += HdHelper.SerializeString(binaryWriter, parameters);
        // The size is the sum of the byte counts that each SerializeString call returns.
        return true;
    }
}
