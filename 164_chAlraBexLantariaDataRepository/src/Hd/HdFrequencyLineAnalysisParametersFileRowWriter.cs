using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// Frequencyline analysis parameters file row provides methods for initializing encoding and decoding a row of the file
  /// </summary>
  public static class HdFrequencyLineAnalysisParametersFileRowWriter
  {
    #region Public Properties

    /// <summary>
    /// Gets row size
    /// </summary>
    public static int RowSize
    {
      get
      {
        // Must equal HdFrequencyLineAnalysisParametersFileRow.ROW_SIZE, which the reader uses to
        // find the start of the next row.
        return 56;
      }
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Serializes the given measurement values and states within a binary writer
    /// </summary>
    /// <param name="binaryWriter">binary writer</param>
    /// <param name="variableSizeBinaryWriter">binary writer for variable size data</param>
    /// <param name="analysisParameterItem">analysis parameter item with measurement values and states</param>
    public static void Serialize(ThreadSafeBinaryWriter binaryWriter, ThreadSafeBinaryWriter variableSizeBinaryWriter, IAnalysisParameterItem analysisParameterItem)
    {
      int sizeOfWrittenVariableSizeData;
      // Any other item type throws InvalidCastException, so this writer only suits frequency line
      // definitions.
      FrequencyLineAnalysisParameterItem item = (FrequencyLineAnalysisParameterItem)analysisParameterItem;
      // Null units and rectifiers are written as empty strings, which the row parser turns back
      // into null.
      string yAmplitudeUnit = item.AmplitudeValue.Unit == null ? string.Empty : item.AmplitudeValue.Unit.SystemName;
      string yAmplitudeRectifier = item.AmplitudeRectifier == null ? string.Empty : item.AmplitudeRectifier.SystemName;
      string frequencyUnit = item.FrequencyValue.Unit == null ? string.Empty : item.FrequencyValue.Unit.SystemName;
      string frequencyRectifier = item.FrequencyRectifier == null ? string.Empty : item.FrequencyRectifier.SystemName;

      // The side stream position is taken before the strings are written, so the row points at the
      // start of its own strings. The size out value is discarded here.
      Serialize(binaryWriter, variableSizeBinaryWriter, item.TimeStamp, item.ConfigurationNodeId, item.DefinitionId, item.AmplitudeValue.Value, yAmplitudeUnit, yAmplitudeRectifier, item.FrequencyValue.Value, frequencyUnit, frequencyRectifier, variableSizeBinaryWriter.StreamPosition, out sizeOfWrittenVariableSizeData);
    }

    /// <summary>
    /// Serializes the given measurement values and states within a binary writer
    /// </summary>
    /// <param name="binaryWriter">binary writer</param>
    /// <param name="variableSizeBinaryWriter">binary writer for variable size data</param>
    /// <param name="timeStamp">time stamp</param>
    /// <param name="configurationNodeId">configuration node id</param>
    /// <param name="definitionId">definition id</param>
    /// <param name="amplitudeValue">amplitude value</param>
    /// <param name="amplitudeUnit">amplitude unit system name</param>
    /// <param name="amplitudeRectifier">amplitude rectifier system name</param>
    /// <param name="frequencyValue">frequency value</param>
    /// <param name="frequencyUnit">frequency unit system name</param>
    /// <param name="frequencyRectifier">frequency rectifier system name</param>
    /// <param name="positionInVariableSizeDataStream">position in variable size data stream</param>
    /// <param name="sizeOfWrittenVariableSizeData">size of written variable size data including the data position in the variable size data stream</param>
    public static void Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeBinaryWriter, DateTime timeStamp, Guid configurationNodeId, Guid definitionId, float amplitudeValue, string amplitudeUnit, string amplitudeRectifier, float frequencyValue, string frequencyUnit, string frequencyRectifier, long positionInVariableSizeDataStream, out int sizeOfWrittenVariableSizeData)
    {
      // Writes the common part first, including the side-stream position, then the two floats
      // follow.
      HdAnalysisParametersFileRowWriter.Serialize(binaryWriter, timeStamp, configurationNodeId, definitionId, positionInVariableSizeDataStream);

      //positionInVariableSizeDataStream is written in HdAnalysisParametersFileRowWriter.Serialize
      binaryWriter.Write(amplitudeValue);
      // Amplitude, then frequency: 8 bytes that bring the row to 56.
      binaryWriter.Write(frequencyValue);
      // String order must match TryParseVariableSizeDataRow. The out value adds up the sizes of
      // all four strings.
      sizeOfWrittenVariableSizeData = HdHelper.SerializeString(variableSizeBinaryWriter, amplitudeUnit);
      sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, amplitudeRectifier);
      sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, frequencyUnit);
      sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, frequencyRectifier);
    }

    #endregion Public Methods
  }
}
