/*
 * Reads fields of one states CSV row. Fields 1 to 3 give node id, node revision and state
 * definition id. Fields 0, 4 and 5 give begin time, state id and end time, and are written as one
 * binary row.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
    internal static class StatesCsvRowParser
    {
        public static void ParseRevisionInformation(string[] fieldValues, out int configurationNodeId, out int configurationNodeRevision, out Guid stateDefinitionId)
        {
            // Any malformed field throws out to the caller; no output is assigned in a form the
            // caller can use.
            stateDefinitionId = Guid.Parse(fieldValues[3]);
            configurationNodeId = int.Parse(fieldValues[1]);
            configurationNodeRevision = int.Parse(fieldValues[2]);
        }

        public static int Serialize(string[] fieldValues, BinaryWriter binaryWriter, Guid configurationNodeId, out DateTime timeStampBegin, out DateTime timeStampEnd)
        {
            timeStampBegin = RowParserHelper.ParseTimeStamp(fieldValues[0]);
            // An empty end field means the state is still open, stored as DateTime.MaxValue.
            if (string.IsNullOrEmpty(fieldValues[5]))
                timeStampEnd = DateTime.MaxValue;
            else
                timeStampEnd = RowParserHelper.ParseTimeStamp(fieldValues[5]);

            var stateId = Guid.Parse(fieldValues[4]);
            HdStatesFileRowWriter.Serialize(binaryWriter, timeStampBegin, timeStampEnd, configurationNodeId, stateId);
            // The fixed row size is returned so the caller can count the bytes written to the
            // current file.
            return HdStatesFileRowWriter.RowSize;
        }
    }
}
