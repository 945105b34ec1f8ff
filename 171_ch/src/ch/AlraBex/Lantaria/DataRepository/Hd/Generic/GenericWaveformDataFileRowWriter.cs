/*
 * Writes generic waveform data as a fixed-size row plus a block of samples in a separate
 * variable-size stream. The writer keeps the last waveform per entity. When a new waveform in
 * sampling mode 1 overlaps it, only the non-overlapping samples are written, and the row's stream
 * position is moved back to cover the overlap. The file header's additional part records data
 * format, scale range and point count, so a reader can later decode the samples.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
using ch.AlraBex.Lantaria.Generic;
using System;
using System.Collections.Generic;
using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
	public class GenericWaveformDataFileRowWriter
	{
		/// <summary>
		/// Last written waveform per entity identifier, kept across Serialize calls on the same
		/// writer instance for overlap detection.
		/// </summary>
		private readonly Dictionary<ILantariaDataEntityIdentifier, WaveformInfo> _previousWaveformInfos = new Dictionary<ILantariaDataEntityIdentifier, WaveformInfo>();

		/// <summary>
		/// Throws on a null writer or options, or on an entity that is not a waveform entity. It
		/// then writes the format and scale part, followed by the point-count part.
		/// </summary>
		public static void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IHdDataFileOptions dataFileOptions, IDataEntity dataEntity)
		{
			if (binaryWriter == null)
				throw new ArgumentNullException(nameof(binaryWriter));
			if (dataFileOptions == null)
				throw new ArgumentNullException(nameof(dataFileOptions));
			if (!(dataEntity is IWaveformDataEntity waveformDataEntity))
				throw new ArgumentException("The data entity must be a waveform data entity.");

			HdDataFileHeaderInformationWithDataFormat.WriteHeaderAdditionalPart(binaryWriter, dataFileOptions.DataFormat, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max);
			HdWaveformDataFileHeaderInformation.WriteHeaderAdditionalPart(binaryWriter, waveformDataEntity.PointCount);
		}

		/// <summary>
		/// The samples go to variableSizeDataBinaryWriter first, so the ScaledUInt16 range flag can
		/// be set before the fixed row is written. The method returns the row size written, or 0
		/// when nothing was written.
		/// </summary>
		public int Serialize(BinaryWriter binaryWriter, BinaryWriter variableSizeDataBinaryWriter, IHdDataFileOptions dataFileOptions, IWaveformDataEntity dataEntity,
			DateTime timestamp, float[] values, int samplingMode, float bandwidth, bool hasSpeed,
			float startSpeedValue, float endSpeedValue, uint dataFlags, float minValue, DateTime timeOfMinValue,
			float maxValue, DateTime timeOfMaxValue,
			float meanValue, float stdDeviation, long variableSizeDataStreamPosition, out int sizeOfWrittenVariableSizeData)
        {
			// End speed is recorded only when hasSpeed is set; otherwise null is stored.
			var waveformInfo = new WaveformInfo(dataEntity.Sampling, timestamp, TimeSpan.Zero, hasSpeed ? endSpeedValue : null, values);

			int samplesIndexToStartWrittenData = 0;

			// It can happen that there is an overlap with previous time series data
			if (variableSizeDataStreamPosition > 0 && samplingMode == 1 && _previousWaveformInfos.TryGetValue(dataEntity.Identifier, out WaveformInfo previousDataAcquisitionInfos))
			{
				// The returned index is the number of leading samples already covered by the
				// previous waveform, which are not written again.
				samplesIndexToStartWrittenData = waveformInfo.GetIndexToAvoidOverlapping(previousDataAcquisitionInfos, out _);

				switch (dataFileOptions.DataFormat)
				{
					// Correct the position value, taking into account the potential overlapping
					case HdDataFormat.Float:
						// The position moves back by the skipped samples' byte width. For example,
						// 10 skipped float samples at position 1000 give 960, and 10 skipped
						// UInt16 samples give 980.
						variableSizeDataStreamPosition = variableSizeDataStreamPosition - samplesIndexToStartWrittenData * 4;
						break;

					case HdDataFormat.ScaledUInt16:
						variableSizeDataStreamPosition = variableSizeDataStreamPosition - samplesIndexToStartWrittenData * 2;
						break;

					default:
						throw new ArgumentOutOfRangeException();
				}

				// No data to write (complete overlap)
				if (samplesIndexToStartWrittenData > values.Length - 1)
				{
					// On complete overlap, neither samples nor row are written, and the previous
					// waveform stays as the reference.
					sizeOfWrittenVariableSizeData = 0;
					return 0;
				}
			}

			switch (dataFileOptions.DataFormat)
			{
				case HdDataFormat.Float:
					sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatArray(variableSizeDataBinaryWriter, values, samplesIndexToStartWrittenData);
					break;

				case HdDataFormat.ScaledUInt16:
					sizeOfWrittenVariableSizeData = HdHelper.SerializeFloatToScaledUInt16Array(variableSizeDataBinaryWriter, values, dataFileOptions.ScaleRange.Min, dataFileOptions.ScaleRange.Max,
						out bool adaptedRange, samplesIndexToStartWrittenData);

					if (adaptedRange)
					{
						// When scaling had to adapt the range, bit 0x10000000 is set in the flags
						// stored in the row.
						dataFlags |= 0x10000000u;
					}
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}

			// The field order and widths match the offsets read by
			// GenericWaveformDataFile.TryParseRow, starting with the 8-byte timestamp.
			HdHelper.SerializeDateTime(binaryWriter, timestamp);
			binaryWriter.Write(samplingMode);
			binaryWriter.Write(bandwidth);
			binaryWriter.Write(hasSpeed);
			binaryWriter.Write(startSpeedValue);
			binaryWriter.Write(endSpeedValue);
			binaryWriter.Write(dataFlags);
			binaryWriter.Write(minValue);
			HdHelper.SerializeDateTime(binaryWriter, timeOfMinValue);
			binaryWriter.Write(maxValue);
			HdHelper.SerializeDateTime(binaryWriter, timeOfMaxValue);
			binaryWriter.Write(meanValue);
			binaryWriter.Write(stdDeviation);
			binaryWriter.Write(variableSizeDataStreamPosition);

			// The reference waveform is updated only after a row has been written.
			_previousWaveformInfos[dataEntity.Identifier] = waveformInfo;

			return GenericWaveformDataFile.RowSize;
		}
	}
}
