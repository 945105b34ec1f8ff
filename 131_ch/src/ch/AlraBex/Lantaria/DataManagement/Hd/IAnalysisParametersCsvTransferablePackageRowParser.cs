/*
 * Contract each analysis-parameter row parser fulfils: read the node id and timestamp from split
 * CSV fields, then write one binary row and return its fixed size.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
    internal interface IAnalysisParametersCsvTransferablePackageRowParser
    {
        AnalysisParameterType AnalysisParameterType { get;  }

        int ParseConfigurationNodeIdInformation(string[] fieldValues);

        DateTime ParseTimestamp(string[] fieldValues);
        /// <summary>
        /// variableSizeDataStreamPosition is the running total of variable-size bytes already
        /// written for the file, and the bytes this row adds come back in
        /// sizeOfWrittenVariableSizeData.
        /// </summary>
        int Serialize(string[] fieldValues, ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, Guid configurationNodeId, out Guid definitionId, out DateTime timeStamp, out int sizeOfWrittenVariableSizeData);
    }
}
