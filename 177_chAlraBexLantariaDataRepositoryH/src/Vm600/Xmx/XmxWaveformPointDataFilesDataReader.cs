/*
 * Reads Xmx waveform data files for a waveform point entity, returning whole waveforms or each
 * row's stored min and max instead of generic data items, so TryParse is not supported.
 * TryReadFileHeader caches each file's header by file index at the start of that file.
 * TryReadWaveform needs that header to decode the samples a row points to in the variable-size
 * file. Rows are ranked by the span between their stored minimum and maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using LantariaLogger = ch.AlraBex.Lantaria.Logger;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
	internal sealed class XmxWaveformPointDataFilesDataReader : WaveformPointDataFilesReader
	{
		protected override int RowSize => XmxWaveformDataFile.RowSize;

		public XmxWaveformPointDataFilesDataReader(IEnumerable<IHdFileMapping> fileMappings,
			IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, WaveformPointDataEntity dataEntity,
			DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints) :
			base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
		{
		}

		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
		{
			// Rows are consumed only through TryReadWaveform and TryGetMinMaxValues; any call here
			// throws.
			throw new NotSupportedException();
		}

		protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
		{
			if (XmxWaveformDataFile.TryParseMinMaxValues(rowBytesWithoutTimestamp, out var minValue, out var maxValue))
			{
				// Ranking uses the peak-to-peak span, e.g. min 1.0 and max 4.0 give 3.0.
				value = Math.Abs(maxValue - minValue);

				return true;
			}

			value = 0.0f;

			return false;
		}

		protected override bool TryReadWaveform(byte[] rowBytesWithoutTimestamp, int fileIndex, DateTime timestamp, out WaveformInfo waveformInfo)
		{
			// Headers come only from TryReadFileHeader, so a missing entry means a row of this
			// file was reached before its header was read.
			if (!_headersByFileIndex.TryGetValue(fileIndex, out var header) || header == null)
			{
				throw new InvalidOperationException("Method must have been called to get the proper header.");
			}

			if (!XmxWaveformDataFile.TryParseRow(rowBytesWithoutTimestamp, out var isSpeedAvailable, out var startSpeedValue, out var endSpeedValue, out var flags,
				out var startDeltaTime, out var endDeltaTime, out var startSamplingFrequency, out var endSamplingFrequency, out var startDcValue, out var endDcValue,
				out var startCmvValue, out var endCmvValue, out var pointCountPerRotation, out var minValue, out var timeOfMinValue,
				out var maxValue, out var timeOfMaxValue, out var meanRmsValue, out var meanSdeValue, out var fileOffset))
			{
				waveformInfo = null;

				return false;
			}

			// Samples are always read here, and a failed read, a null array or an empty array each
			// reject the row.
			if (!XmxWaveformDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), fileOffset, header.PointCount, header.DataFormat,
				header.ScaleRange.Min, header.ScaleRange.Max, out var amplitudeValues) || amplitudeValues == null || !amplitudeValues.Any())
			{
				waveformInfo = null;

				return false;
			}

			// Sampling settings come from the parent waveform entity, not from the frequencies
			// stored in the row.
			ISamplingSettings samplingSettings = DataEntity.ParentWaveformDataEntity.Sampling;

			// The end speed is passed only when the row marks speed as available, otherwise null;
			// the row's flags become data quality errors.
			waveformInfo = new WaveformInfo(samplingSettings, timestamp, endDeltaTime, isSpeedAvailable ? endSpeedValue : null, amplitudeValues, flags.ToLantariaError());

			return true;
		}

		protected override bool TryGetMinMaxValues(byte[] rowBytesWithoutTimestamp, DateTime timestamp, out float minValue, out DateTime timeOfMinValue, out float maxValue,
			out DateTime timeOfMaxValue, out IEnumerable<string> dataQualityErrors)
		{
			// Minimum, maximum and their times are taken as stored in the row, so no samples are
			// read.
			var parsingResult = XmxWaveformDataFile.TryParseRow(rowBytesWithoutTimestamp, out var isSpeedAvailable, out var startSpeedValue, out var endSpeedValue, out var flags,
				out var startDeltaTime, out var endDeltaTime, out var startSamplingFrequency, out var endSamplingFrequency, out var startDcValue, out var endDcValue,
				out var startCmvValue, out var endCmvValue, out var pointCountPerRotation, out minValue, out timeOfMinValue,
				out maxValue, out timeOfMaxValue, out var meanRmsValue, out var meanSdeValue, out var fileOffset);

			// Quality errors are derived from the flags even when parsing fails, and the parse
			// result is returned as is.
			dataQualityErrors = flags.ToLantariaError();

			return parsingResult;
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

				// TryAdd keeps the first header for a file index and ignores later ones.
				_headersByFileIndex.TryAdd(CurrentFileMappingIndex, header);

				PositionInFile += HeaderSizeInBytes;
			}

			return true;
		}

		private static readonly LantariaLogger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod()!.DeclaringType!.Assembly);
		private readonly Dictionary<int, WaveformDataHeader> _headersByFileIndex = new Dictionary<int, WaveformDataHeader>();
	}
}
