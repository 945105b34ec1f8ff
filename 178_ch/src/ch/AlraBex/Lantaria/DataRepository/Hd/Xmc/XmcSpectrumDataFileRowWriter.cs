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

		public static int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, IHdDataFileOptions dataFileOptions, DateTime timeStamp, bool hasChannelDisplayProperties, float[] values, int overSampling, int computationMode, float acquisitionFrequency, bool gapCurrentValueOverrange, float gapCurrentValue, float filteredGap, long mostSignificantPeakFrequency, long mostSignificantPeakAmpLogRange, float mostSignificantPeakAmplitude, float filteredMostSignificantPeakAmplitude0, float filteredMostSignificantPeakAmplitude1, float filteredMostSignificantPeakAmplitude2, float filteredMostSignificantPeakLogRange0, float filteredMostSignificantPeakLogRange1, int lineSpacing, uint sampleCount, long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData)
		{
			switch (dataFileOptions.DataFormat)
			{
				case HdDataFormat.Float:
					sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArrayAndLength(variableSizeDataBinaryWriter, values);
					break;
				case HdDataFormat.ScaledUInt16:
					if (hasChannelDisplayProperties)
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
			binaryWriter.Write(hasChannelDisplayProperties);
			binaryWriter.Write(overSampling);
			binaryWriter.Write(computationMode);
			binaryWriter.Write(acquisitionFrequency);
			binaryWriter.Write(gapCurrentValueOverrange);
			binaryWriter.Write(gapCurrentValue);
			binaryWriter.Write(filteredGap);
			binaryWriter.Write(mostSignificantPeakFrequency);
			binaryWriter.Write(mostSignificantPeakAmpLogRange);
			binaryWriter.Write(mostSignificantPeakAmplitude);
			binaryWriter.Write(filteredMostSignificantPeakAmplitude0);
			binaryWriter.Write(filteredMostSignificantPeakAmplitude1);
			binaryWriter.Write(filteredMostSignificantPeakAmplitude2);
			binaryWriter.Write(filteredMostSignificantPeakLogRange0);
			binaryWriter.Write(filteredMostSignificantPeakLogRange1);
			binaryWriter.Write(lineSpacing);
			binaryWriter.Write(sampleCount);
			binaryWriter.Write(variableSizeDataStreamPosition);

			return RowSize;
		}
	}
}
