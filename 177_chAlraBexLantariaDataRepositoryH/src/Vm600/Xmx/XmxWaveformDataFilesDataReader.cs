/*
 * Decodes rows of waveform data files into waveform data items, and can also read each row's
 * samples from a separate variable-size file. The base reader drives the order of calls. At the
 * start of each mapped file, TryReadFileHeader caches that file's waveform header by file index.
 * TryParse later uses the cached point count, data format and scale range to decode the samples a
 * row points to. Rows are ranked by the span between their stored minimum and maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using LantariaLogger = ch.AlraBex.Lantaria.Logger;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
	internal sealed class XmxWaveformDataFilesDataReader : HdDynamicDataFilesReader<XmxWaveformDataEntity>
	{
		/// <summary>
		/// Fixed row length taken from the file format, so the base reader steps through rows in
		/// equal-sized chunks.
		/// </summary>
		protected override int RowSize => XmxWaveformDataFile.RowSize;

		public XmxWaveformDataFilesDataReader(
			IEnumerable<IHdFileMapping> fileMappings,
			IFilesArchive filesArchive,
			IFilesLock filesLock,
			IFileHeaderInformation fileHeaderInformation,
			XmxWaveformDataEntity dataEntity,
			ch.AlraBex.Lantaria.Common.Configuration.Cache.DataEntityCacheGroup dataEntityCacheGroup,
			IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges,
			bool headerOnly,
			FileArchiveStreamMode streamMode,
			params ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
		{
		}

		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
		{
			// Headers are cached only by TryReadFileHeader, so a row from a file whose header was
			// never read is a call-order error and not bad data.
			if (!_headersByFileIndex.TryGetValue(fileIndex, out var header) || header == null)
			{
				throw new InvalidOperationException("Method must have been called to get the proper header.");
			}

			if (!XmxWaveformDataFile.TryParseRow(rowBytesWithoutTimestamp, out var isSpeedAvailable, out var startSpeedValue, out var endSpeedValue, out XmxDataFlags flags,
				out var startDeltaTime, out var endDeltaTime, out var startSamplingFrequency, out var endSamplingFrequency, out var startDcValue, out var endDcValue,
				out var startCmvValue, out var endCmvValue, out var pointCountPerRotation, out var minValue, out var timeOfMinValue,
				out var maxValue, out var timeOfMaxValue, out var meanRmsValue, out var meanSdeValue, out var fileOffset))
			{
				LogRowParseError(_logger, timestamp, fileIndex);

				dataItem = null;

				return false;
			}

			float[] amplitudeValues = null;

			// In header-only mode the variable-size file is not touched and amplitudeValues stays
			// null; otherwise the row's file offset locates PointCount samples decoded per the
			// header's format and scale range.
			if (!HeaderOnly && !XmxWaveformDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), fileOffset, header.PointCount, header.DataFormat,
				header.ScaleRange.Min, header.ScaleRange.Max, out amplitudeValues))
			{
				dataItem = null;

				return false;
			}

			// Null samples are accepted only in header-only mode, giving an item with just entity
			// and timestamp; in full mode they make the row fail.
			if (amplitudeValues == null)
			{
				if (!HeaderOnly)
				{
					dataItem = null;

					return false;
				}

				dataItem = new XmxWaveformDataItem(DataEntity, timestamp);
			}
			else
			{
				dataItem = new XmxWaveformDataItem(DataEntity, timestamp, amplitudeValues, XmxSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency),
					isSpeedAvailable, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue,
					endCmvValue, flags, pointCountPerRotation);
			}

			return true;
		}

		protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
		{
			if (XmxWaveformDataFile.TryParseMinMaxValues(rowBytesWithoutTimestamp, out var minValue, out var maxValue))
			{
				// The peak-to-peak span is the ranking value, e.g. min -2.5 and max 3.0 give 5.5.
				value = Math.Abs(maxValue - minValue);

				return true;
			}

			value = 0.0f;

			return false;
		}

		protected override bool TryReadFileHeader()
		{
			if (IsBeginningOfFile())
			{
				if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out WaveformDataHeader header))
				{
					_logger.Error($"{ReaderName} error while reading the header.");

					return false;
				}

				// Only the first header read for a file index is kept; reading the same file again
				// leaves it unchanged.
				if (!_headersByFileIndex.ContainsKey(CurrentFileMappingIndex))
				{
					_headersByFileIndex.Add(CurrentFileMappingIndex, header);
				}

				// Skipping the header moves the position to the first row, so row reads never
				// decode header bytes.
				PositionInFile += HeaderSizeInBytes;
			}

			return true;
		}

		private static readonly LantariaLogger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType!.Assembly);
		private readonly Dictionary<int, WaveformDataHeader> _headersByFileIndex = new Dictionary<int, WaveformDataHeader>();
	}
}
