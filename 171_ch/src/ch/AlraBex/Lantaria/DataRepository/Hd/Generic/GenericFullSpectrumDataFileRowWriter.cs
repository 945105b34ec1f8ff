/*
 * Writes one full spectrum item: both spectra go to the variable-size stream, then a fixed row
 * that holds their offset goes to the main stream.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Data.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
 public static class GenericFullSpectrumDataFileRowWriter
  {

    /// <summary>
    /// Writes the data format and scale range that the reader later reads back to decode the
    /// spectra.
    /// </summary>
    public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions)
    {
      if (binaryWriter == null)
        throw new ArgumentNullException(nameof(binaryWriter));
      if (dataFileOptions == null)
        throw new ArgumentNullException(nameof(dataFileOptions));
      HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions.DataFormat, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max);
    }

    /// <summary>
    /// The spectra are written first because a ScaledUInt16 overflow sets HdConverted on that
    /// spectrum's flags, and the flags must be final before the row is written. The fields after
    /// the timestamp follow the order TryParseRow expects. The return value is the constant
    /// RowSize, not a count of bytes written.
    /// </summary>
    public static int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, IHdDataFileOptions dataFileOptions, DateTime timeStamp, float[] xSpectrumValues, float[] ySpectrumValues, int samplingMode, float bandwidth, bool hasSpeed, float startSpeedValue, float endSpeedValue, uint xSpectrumDataFlags, uint ySpectrumDataFlags, long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData)
    {
      switch (dataFileOptions.DataFormat)
      {
        case HdDataFormat.Float:
          sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, xSpectrumValues);
          sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, ySpectrumValues);
          break;

        case HdDataFormat.ScaledUInt16:
          sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatWithPhaseToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, xSpectrumValues, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out var isXSpectrumOverflow);
          if (isXSpectrumOverflow)
            xSpectrumDataFlags |= (uint)GenericDataFlags.HdConverted;
          sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatWithPhaseToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, ySpectrumValues, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out var isYSpectrumOverflow);
          if (isYSpectrumOverflow)
            ySpectrumDataFlags |= (uint)GenericDataFlags.HdConverted;
          break;

        default:
          // Any data format other than Float or ScaledUInt16 has no encoder and throws.
          throw new ArgumentOutOfRangeException();
      }

      // WRITING OF THE FILE
      HdHelper.SerializeDateTime(binaryWriter, timeStamp);

      binaryWriter.Write(samplingMode);

      binaryWriter.Write(bandwidth);

      binaryWriter.Write(hasSpeed);

      binaryWriter.Write(startSpeedValue);
      binaryWriter.Write(endSpeedValue);

      binaryWriter.Write(xSpectrumDataFlags);
      binaryWriter.Write(ySpectrumDataFlags);

      binaryWriter.Write(variableSizeDataStreamPosition);

      return GenericFullSpectrumDataFile.RowSize;
    }

  }
}
