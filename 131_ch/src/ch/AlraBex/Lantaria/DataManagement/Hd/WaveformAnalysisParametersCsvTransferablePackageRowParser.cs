/*
 * Converts one split CSV row of waveform analysis parameters into a fixed-size binary row plus
 * variable-size data such as window, filter name, units and filter coefficients. As in the vector
 * parser, field 0 gives the integer node id, field 1 the definition GUID and field 2 the
 * timestamp. Serialize returns the fixed row size, while the writer reports the variable-size
 * bytes.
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
  internal class WaveformAnalysisParametersCsvTransferablePackageRowParser: IAnalysisParametersCsvTransferablePackageRowParser
  {
    public AnalysisParameterType AnalysisParameterType => AnalysisParameterType.Waveform;

    public int ParseConfigurationNodeIdInformation(string[] fieldValues) => int.Parse(fieldValues[0]);

    public DateTime ParseTimestamp(string[] fieldValues) => RowParserHelper.ParseTimeStamp(fieldValues[2]);

    /// <summary>
    /// Reads indices up to 15, so rows need at least sixteen fields; the fields are read in an
    /// order that does not follow their positions.
    /// </summary>
    public int Serialize(string[] fieldValues, ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeDataBinaryWriter, long variableSizeDataStreamPosition, Guid configurationNodeId, out Guid definitionId, out DateTime timeStamp, out int sizeOfWrittenVariableSizeData)
    {
      definitionId = new Guid(fieldValues[1]);
      timeStamp = ParseTimestamp(fieldValues);
      RowParserHelper.TryParseFloat(fieldValues[12], out float waveformAnalysisSamplingPeriod);
      RowParserHelper.TryParseFloat(fieldValues[11], out float waveformRawValuesFrequencyLimit);
      var waveformWindow = fieldValues[9];
      var waveformFilter = fieldValues[10];
      // Field 7 holds the whole coefficient list in one field; as with the float fields, its parse
      // result is ignored.
      RowParserHelper.TryParseFloatArray(fieldValues[7], out var filterCoefficients);
      // int.TryParse leaves 0 when the field is empty or not a number; for example, "abc" gives a
      // channel of 0.
      int.TryParse(fieldValues[13], out var waveformRawValuesChannelInFrequencyBand);
      RowParserHelper.TryParseFloat(fieldValues[14], out var waveformSpecificFrequency);
      RowParserHelper.TryParseFloat(fieldValues[15], out var waveformIntegrationFactor);
      // A failed parse of field 6 gives 0, which is then passed both as the filter degree and as
      // the scan count.
      int.TryParse(fieldValues[6], out var filterDegree);
      RowParserHelper.TryParseFloat(fieldValues[3], out float rawValuesMaximumRange);
      var rawValuesUnit = fieldValues[4];
      var rawValuesMaximumRangeUnit = fieldValues[5];
      var rawValuesWaveformScanCount = filterDegree;

      HdWaveformAnalysisParametersFileRowWriter.Serialize(binaryWriter, variableSizeDataBinaryWriter,
        timeStamp, configurationNodeId, definitionId,
        waveformAnalysisSamplingPeriod, waveformRawValuesFrequencyLimit, waveformWindow, waveformFilter, filterCoefficients,
        variableSizeDataStreamPosition, waveformRawValuesChannelInFrequencyBand,
        waveformSpecificFrequency, waveformIntegrationFactor, filterDegree,
        rawValuesMaximumRange, rawValuesUnit, rawValuesMaximumRangeUnit,
        rawValuesWaveformScanCount, out sizeOfWrittenVariableSizeData);
      return HdWaveformAnalysisParametersFileRowWriter.RowSize;
    }
  }
}
