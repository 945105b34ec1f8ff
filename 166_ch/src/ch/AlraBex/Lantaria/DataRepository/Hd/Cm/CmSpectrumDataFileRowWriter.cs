/*
 * Writes the spectrum header extension and the spectrum rows. Each row's values go to the
 * variable-size stream first, and then the fixed row goes to the main stream: timestamp, sampling
 * settings, speed, flags, and the stream position the caller passed in. The field order here must
 * stay the same as CmSpectrumDataFileHelper.TryParseRow.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Data.Cm;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
  public static class CmSpectrumDataFileRowWriter
  {
    #region Methods

    public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions)
    {
      if (binaryWriter == null)
        throw new ArgumentNullException(nameof(binaryWriter));

      if (dataFileOptions == null)
        throw new ArgumentNullException(nameof(dataFileOptions));

      // The format and scale range written here are what readers later use to decode every value
      // in the file.
      HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions.DataFormat, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max);
    }


		public static int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, IHdDataFileOptions dataFileOptions, DateTime timeStamp, float[] values, int samplingMode, float samplingBandwidth, float samplingRate,
	    bool hasSpeed, float speedValue, uint dataFlags, long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData)
    {
      // Values are written before the fixed row so that an out-of-scale result can still be added
      // to the flags before they are stored.
      switch (dataFileOptions.DataFormat)
      {
        case HdDataFormat.Float:
          sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, values);
          break;

        case HdDataFormat.ScaledUInt16:
          sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out var isValueMissing);
          if (isValueMissing)
          {
            // When scaling reports a missing value, OutOfScale is ORed into the flags and the
            // other flag bits are kept.
            dataFlags |= (uint) DataFlags.OutOfScale;
          }
          break;

        default:
          // Only Float and ScaledUInt16 are supported; any other format throws before anything
          // goes to the main stream.
          throw new ArgumentOutOfRangeException();
      }

      HdHelper.SerializeDateTime(binaryWriter, timeStamp);

      binaryWriter.Write(samplingMode);
      binaryWriter.Write(samplingBandwidth);
      binaryWriter.Write(samplingRate);

      binaryWriter.Write(hasSpeed);
      binaryWriter.Write(speedValue);

      binaryWriter.Write(dataFlags);
      
      // The caller supplies this offset, and readers seek to it to find the values.
      binaryWriter.Write(variableSizeDataStreamPosition);

      // Returns the fixed row size; the variable-size byte count goes back through the out
      // parameter.
      return CmSpectrumDataFileHelper.RowSize;
    }

    #endregion
  }
}
