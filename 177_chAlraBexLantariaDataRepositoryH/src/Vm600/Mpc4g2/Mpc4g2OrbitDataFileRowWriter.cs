/*
 * Writes orbit data split across two streams. The X and Y waveform samples go to a variable-size
 * data stream, and a fixed row goes to the standard stream. That row holds the timestamp, the
 * acquisition settings, the start and end values, the flags, and the position in the variable-size
 * stream where the samples for that row are found. The data format in the options decides whether
 * samples are stored as raw floats or as 16-bit values scaled over ScaleRange.
 * WriteHeaderAdditionalPart stores that format and scale range, so a reader can decode the scaled
 * samples.
 */
using System;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
  internal class Mpc4g2OrbitDataFileRowWriter
  {
    /// <summary>
    /// Both arguments are checked up front, so a null throws before any header byte is written.
    /// </summary>
    public static void WriteHeaderAdditionalPart(System.IO.BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions)
    {
      if(binaryWriter == null)
        throw new ArgumentNullException(nameof (binaryWriter));
      if(dataFileOptions == null)
        throw new ArgumentNullException(nameof (dataFileOptions));
      // The format and the scale bounds written here are the same options that Serialize uses to
      // choose and scale the sample encoding.
      HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions.DataFormat, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max);
    }

    /// <summary>
    /// The samples are written first and the fixed row second. sizeOfWrittenVariableSizeData
    /// returns the bytes added to the variable-size stream, and the return value is the fixed row
    /// size.
    /// </summary>
    public static int Serialize(System.IO.BinaryWriter binaryWriter, System.IO.BinaryWriter variableSizeDataBinaryWriter, IHdDataFileOptions dataFileOptions, DateTime timeStamp, float[] xWaveformValue, float[] yWaveformValue, int samplingMode, float bandwidth, bool hasSpeed, float startSpeedValue, float endSpeedValue, long startDeltaTime, long endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, int pointCountPerRotation, uint xWaveformDataFlags, uint yWaveformDataFlags, DateTime tachoTimestamp, long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData)
    {
      switch(dataFileOptions.DataFormat)
      {
        case HdDataFormat.Float:
          // Each array is written with its length, X first and then Y, and the two sizes are added
          // together.
          sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, xWaveformValue);
          sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, yWaveformValue);
          break;
        case HdDataFormat.ScaledUInt16:
          bool hasOverRange;
          // Each sample is scaled into UInt16 between ScaleRange.Min and ScaleRange.Max. If any
          // sample falls outside, hasOverRange is set and a marker bit is ORed into that axis's
          // flags, which are stored later in the row.
          sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, xWaveformValue, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out hasOverRange);
          if(hasOverRange)
            xWaveformDataFlags |= 268435456U;
          // hasOverRange is reused for Y, so X's over-range state never carries over into Y's
          // flags.
          sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, yWaveformValue, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out hasOverRange);
          if(hasOverRange)
            yWaveformDataFlags |= 268435456U;
          break;
        default:
          // Any other format throws before anything reaches either stream.
          throw new ArgumentOutOfRangeException();
      }
      // The order of fields here makes up the row layout. Apart from the two timestamps, the
      // primitives add up to 77 bytes, since bool takes 1 byte and long takes 8.
      HdHelper.SerializeDateTime(binaryWriter, timeStamp);
      binaryWriter.Write(samplingMode);
      binaryWriter.Write(bandwidth);
      binaryWriter.Write(hasSpeed);
      binaryWriter.Write(startSpeedValue);
      binaryWriter.Write(endSpeedValue);
      // The X and Y flags are written after the sample encoding, so they include any over-range
      // marker set above.
      binaryWriter.Write(xWaveformDataFlags);
      binaryWriter.Write(yWaveformDataFlags);
      binaryWriter.Write(startDeltaTime);
      binaryWriter.Write(endDeltaTime);
      binaryWriter.Write(startSamplingFrequency);
      binaryWriter.Write(endSamplingFrequency);
      binaryWriter.Write(startDcValue);
      binaryWriter.Write(endDcValue);
      binaryWriter.Write(startCmvValue);
      binaryWriter.Write(endCmvValue);
      binaryWriter.Write(pointCountPerRotation);
      HdHelper.SerializeDateTime(binaryWriter, tachoTimestamp);
      // This ties the row to the waveform samples in the variable-size stream. The caller supplies
      // the value.
      binaryWriter.Write(variableSizeDataStreamPosition);
      // The row size comes from the definition's current version and is not counted from the
      // stream, so any change to the fields written here must be matched there.
      return Mpc4g2OrbitDataFileDefinition.FileDefinition.CurrentVersionInfo.RowSize;
    }
  }
}
