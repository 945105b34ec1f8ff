/*
 * Serializes version-1 diagnostic event rows by delegating to HdEventsFileRowWriter. It takes its
 * row size from the diagnostic row reader, so the writer and the reader use one value.
 * Variable-size text is written only when at least one of the three strings is still non-empty
 * after trimming.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class HdEventsFileRowWriter_1
{
    public static int RowSize => HdDiagnosticEventsFileRowReader.RowSize;
    
    public static void Serialize(BinaryWriter binaryWriter, DateTime timeStamp, DateTime lastUpdate,
        Guid configurationNodeId, Guid eventDefinitionId, DateTime ackowledgmentTimeStamp, long positionInVariableSizeDataStream)
    {
        HdEventsFileRowWriter.Serialize(binaryWriter, timeStamp, lastUpdate, configurationNodeId, eventDefinitionId, ackowledgmentTimeStamp, positionInVariableSizeDataStream);
    }

    public static bool TrySerializeVariableSizeData(BinaryWriter binaryWriter, string ackowledgmentUser, string ackowledgmentComment, string userComment, out int sizeOfWrittenVariableSizeData)
    {
        // Because values are trimmed first, whitespace counts as empty; for example, user "  ",
        // comment null and user comment "" write nothing and give false with size 0.
        ackowledgmentUser = ackowledgmentUser?.Trim();
        ackowledgmentComment = ackowledgmentComment?.Trim();
        userComment = userComment?.Trim();
        
        if (string.IsNullOrEmpty(ackowledgmentUser) && string.IsNullOrEmpty(ackowledgmentComment) && string.IsNullOrEmpty(userComment))
        {
            // nothing to serialize
            sizeOfWrittenVariableSizeData = 0;
            return false;
        }

        // The trimmed values are passed on, so the stored text has no surrounding whitespace, and
        // a field left null can still reach the serializer when another field is set.
        sizeOfWrittenVariableSizeData = HdEventsFileRowWriter.SerializeVariableSizeData(binaryWriter, ackowledgmentUser, ackowledgmentComment, userComment);
        return true;
    }
}
