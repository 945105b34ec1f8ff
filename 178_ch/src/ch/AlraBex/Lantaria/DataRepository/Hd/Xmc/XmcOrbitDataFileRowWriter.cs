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

		public static int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, IHdDataFileOptions dataFileOptions, DateTime timeStamp, float[] xWaveformValue, float[] yWaveformValue, int samplingMode, float bandwidth, bool hasSpeed, float startSpeedValue, float endSpeedValue, long startDeltaTime, long endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, int pointCountPerRotation, uint xDataFlags, uint yDataFlags, long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData)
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
						xDataFlags |= 0x10000000u;
					}
					sizeOfWrittenVariableSizeData += HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, yWaveformValue, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out isScaledValueClippedUp);
					if (isScaledValueClippedUp)
					{
						yDataFlags |= 0x10000000u;
					}
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			HdHelper.SerializeDateTime(binaryWriter, timeStamp);
			binaryWriter.Write(samplingMode);
			binaryWriter.Write(bandwidth);
			binaryWriter.Write(hasSpeed);
			binaryWriter.Write(startSpeedValue);
			binaryWriter.Write(endSpeedValue);
			binaryWriter.Write(xDataFlags);
			binaryWriter.Write(yDataFlags);
			binaryWriter.Write(startDeltaTime);
			binaryWriter.Write(endDeltaTime);
			binaryWriter.Write(startSamplingFrequency);
			binaryWriter.Write(endSamplingFrequency);
			binaryWriter.Write(startDcValue);
			binaryWriter.Write(endDcValue);
			binaryWriter.Write(startCmvValue);
			binaryWriter.Write(endCmvValue);
			binaryWriter.Write(pointCountPerRotation);
			binaryWriter.Write(variableSizeDataStreamPosition);

			return RowSize;
		}
	}
}
