using System;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  /// <summary>
  /// A dynamic analysis parameters .hda file provides methods for initializing, 
  /// encoding, and decoding a row of the file
  /// </summary>
  public static class HdaDynamicAnalysisParametersFileRowWriter
  {
    #region Public Properties

    /// <summary>
    /// Gets row size
    /// </summary>
    public static int RowSize
    {
      // 68 bytes per row: the common part plus 20 bytes for two ints and three floats of 4 bytes
      // each. Readers step from row to row by this size.
      get
      {
        return 68;
      }
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Writes a row to the hda file and the variable size data stream
    /// </summary>
    /// <param name="binaryWriter">BinaryWriter</param>
    /// <param name="variableSizeBinaryWriter">variable size BinaryWriter</param>
    /// <param name="timeStamp">time stamp</param>
    /// <param name="configurationNodeId">configuration node id</param>
    /// <param name="definitionId">definition id</param>
    /// <param name="positionInVariableSizeDataStream">position in variable size data stream</param>
    /// <param name="samplingMode">samplingSettings Mode</param>
    /// <param name="samplingRate">samplingSettings Rate</param>
    /// <param name="samplingBandwidth">samplingSettings Bandwidth</param>
    /// <param name="synchronizationIndex">Synchronization Mode</param>
    /// <param name="speedValue">analysis speed value</param>
    /// <param name="speedUnit">speed unit</param>
    /// <param name="speedRectifier">speed rectifier</param>
    /// <param name="sizeOfWrittenVariableSizeData">size of written variable size data</param>
    public static void Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeBinaryWriter, DateTime timeStamp, Guid configurationNodeId, Guid definitionId, long positionInVariableSizeDataStream, int samplingMode, float samplingRate, float samplingBandwidth, int synchronizationIndex, float speedValue, string speedUnit, string speedRectifier, out int sizeOfWrittenVariableSizeData)
    {
      // The common part must come first. It carries the time stamp, both ids and the offset of
      // this row's strings in the side stream.
      HdAnalysisParametersFileRowWriter.Serialize(binaryWriter, timeStamp, configurationNodeId, definitionId, positionInVariableSizeDataStream);

      // Field order here is the on-disk order: mode, rate, bandwidth, synchronization index,
      // speed. The row reader parses them in the same order.
      binaryWriter.Write(samplingMode);
      binaryWriter.Write(samplingRate);
      binaryWriter.Write(samplingBandwidth);
      binaryWriter.Write(synchronizationIndex);
      binaryWriter.Write(speedValue);
      // Strings go to the side stream, the speed unit before the rectifier. The out value is the
      // sum of both string sizes.
      sizeOfWrittenVariableSizeData = HdHelper.SerializeString(variableSizeBinaryWriter, speedUnit);
      sizeOfWrittenVariableSizeData += HdHelper.SerializeString(variableSizeBinaryWriter, speedRectifier);
    }

    #endregion Public Methods
  }
}
