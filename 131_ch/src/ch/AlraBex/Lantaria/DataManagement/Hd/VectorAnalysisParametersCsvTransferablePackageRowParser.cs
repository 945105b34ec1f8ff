/*
 * Converts one split CSV row of vector analysis parameters into a fixed-size binary row plus
 * variable-size unit and status text. Field 0 gives the integer node id, which the caller turns
 * into a configuration node GUID, and field 2 gives the timestamp. Serialize reads the definition
 * GUID itself and hands everything to the file row writer, which also reports the variable-size
 * bytes written.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
  internal class VectorAnalysisParametersCsvTransferablePackageRowParser: IAnalysisParametersCsvTransferablePackageRowParser
  {
    public AnalysisParameterType AnalysisParameterType => AnalysisParameterType.Vector;

    public int ParseConfigurationNodeIdInformation(string[] fieldValues) => int.Parse(fieldValues[0]);

    public DateTime ParseTimestamp(string[] fieldValues) => RowParserHelper.ParseTimeStamp(fieldValues[2]);

    /// <summary>
    /// Needs at least nine fields, indices 0 to 8.
    /// </summary>
    public int Serialize(string[] fieldValues, ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, Guid configurationNodeId, out Guid definitionId, out DateTime timeStamp, out int sizeOfWrittenVariableSizeData)
    {
      definitionId = new Guid(fieldValues[1]);
      timeStamp = ParseTimestamp(fieldValues);
      // The parse result is discarded, so an empty numeric field does not abort the row.
      RowParserHelper.TryParseFloat(fieldValues[3], out var rawValuesMaximumRange);
      var rawValuesUnit = fieldValues[4];
      var rawValuesMaximumRangeUnit = fieldValues[5];
      RowParserHelper.TryParseFloat(fieldValues[6], out var vectorAnalysisTimeSpan);
      var vectorAnalysisTimeSpanUnit = fieldValues[7];
      var vectorStatus = fieldValues[8];
      HdVectorAnalysisParametersFileRowWriter.Serialize(binaryWriter, variableSizeDataBinaryWriter,
        timeStamp, configurationNodeId, definitionId,
        rawValuesMaximumRange, rawValuesUnit, rawValuesMaximumRangeUnit,
        vectorAnalysisTimeSpan, vectorAnalysisTimeSpanUnit, vectorStatus,
        variableSizeDataStreamPosition, out sizeOfWrittenVariableSizeData);
      // Only the fixed row size is returned; the variable-size byte count comes back through the
      // out parameter.
      return HdVectorAnalysisParametersFileRowWriter.RowSize;
    }
  }
}
