using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	public static class XmcSpectrumDataFileRowWriter
	{
		public static readonly int RowSize = sizeof(long)
											 + sizeof(bool)
											 + sizeof(int)
											 + sizeof(int)
											 + sizeof(float)
											 + sizeof(bool)
											 + 2 * sizeof(float)
											 + 2 * sizeof(long)
											 + 6 * sizeof(float)
											 + sizeof(int)
											 + sizeof(uint)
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

		public static int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, IHdDataFileOptions dataFileOptions, DateTime timeStamp, bool hasPhase, float[] values, int sourceWaveformSize, int samplingMode, float bandwidth, bool hasSpeed, float startSpeedValue, float endSpeedValue, long startDeltaTime, long endDeltaTime, float startSamplingFrequency, float endSamplingFrequency, float startDcValue, float endDcValue, float startCmvValue, float endCmvValue, int pointCountPerRotation, uint dataFlags, long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData)
		{
			switch (dataFileOptions.DataFormat)
			{
				case HdDataFormat.Float:
					sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, values);
					break;
				case HdDataFormat.ScaledUInt16:
					if (hasPhase)
					{
						sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatWithPhaseToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out _);
					}
					else
					{
						sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16ArrayAndLength(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max, out _);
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
			binaryWriter.Write(dataFlags);
			binaryWriter.Write(startDeltaTime);
			binaryWriter.Write(endDeltaTime);
			binaryWriter.Write(startSamplingFrequency);
			binaryWriter.Write(endSamplingFrequency);
			binaryWriter.Write(startDcValue);
			binaryWriter.Write(endDcValue);
			binaryWriter.Write(startCmvValue);
			binaryWriter.Write(endCmvValue);
			binaryWriter.Write(pointCountPerRotation);
			binaryWriter.Write(sourceWaveformSize);
			binaryWriter.Write(hasPhase);
			binaryWriter.Write(variableSizeDataStreamPosition);

			return RowSize;
		}
	}
}
