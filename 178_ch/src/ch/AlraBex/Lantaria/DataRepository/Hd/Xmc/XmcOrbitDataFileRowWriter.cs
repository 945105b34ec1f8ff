using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcOrbitDataFileRowWriter
	{
		public static readonly int RowSize = sizeof(long)
											 + sizeof(int)
											 + sizeof(float)
											 + sizeof(bool)
											 + 2 * sizeof(float)
											 + 2 * sizeof(long)
											 + 6 * sizeof(float)
											 + sizeof(int)
											 + 2 * sizeof(uint)
											 + sizeof(long);

		public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions)
		{
			if (binaryWriter == null)
			{
				throw new ArgumentNullException(nameof(binaryWriter));
			}
			if (dataFileOptions == null)
			{
				throw new ArgumentNullException(nameof(dataFileOptions));
			}
			HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions.DataFormat, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max);
		}

		public static int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, IHdDataFileOptions dataFileOptions, DateTime timeStamp, float[] xWaveformValue, float[] yWaveformValue, int dimension, float overallValue, bool hasKnownFilter, float filterCutOffLowFrequency, float filterCutOffHighFrequency, long hardwareSampleRate, long bufferTime, float angle, float xAmplification, float yAmplification, float scaleMin, float scaleMax, float speed, int channelPositionInGroup, uint dataState, uint y3Index, long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData)
		{
			bool isScaledValueClippedUp;
			switch (dataFileOptions.DataFormat)
			{
				case HdDataFormat.Float:
					sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, xWaveformValue);
					sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, yWaveformValue);
					break;
				case HdDataFormat.ScaledUInt16:
					sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, xWaveformValue, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out isScaledValueClippedUp);
					if (isScaledValueClippedUp)
					{
						dataState |= 0x10000000u;
					}
					sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, yWaveformValue, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out isScaledValueClippedUp);
					if (isScaledValueClippedUp)
					{
						dataState |= 0x10000000u;
					}
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			HdHelper.SerializeDateTime(binaryWriter, timeStamp);
			binaryWriter.Write(dimension);
			binaryWriter.Write(overallValue);
			binaryWriter.Write(hasKnownFilter);
			binaryWriter.Write(filterCutOffLowFrequency);
			binaryWriter.Write(filterCutOffHighFrequency);
			binaryWriter.Write(hardwareSampleRate);
			binaryWriter.Write(bufferTime);
			binaryWriter.Write(angle);
			binaryWriter.Write(xAmplification);
			binaryWriter.Write(yAmplification);
			binaryWriter.Write(scaleMin);
			binaryWriter.Write(scaleMax);
			binaryWriter.Write(speed);
			binaryWriter.Write(channelPositionInGroup);
			binaryWriter.Write(dataState);
			binaryWriter.Write(y3Index);
			binaryWriter.Write(variableSizeDataStreamPosition);

			return RowSize;
		}
	}
}
