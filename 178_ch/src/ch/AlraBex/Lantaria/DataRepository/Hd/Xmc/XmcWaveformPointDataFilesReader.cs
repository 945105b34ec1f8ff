/*
 * Reads waveform rows as compact WaveformInfo records and min/max summaries instead of full items,
 * so TryParse is not supported. It keeps one header per file mapping index, filled by
 * TryReadFileHeader. TryReadWaveform looks that header up by fileIndex to decode the samples.
 * TryGetMinMaxValues and TryParsePrioritizationValue use only the fixed-size row, so they need no
 * header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	/// <summary>
	/// Used to load the waveform blocks without data for high performance load.
	/// </summary>
	internal class XmcWaveformPointDataFilesReader : WaveformPointDataFilesReader
	{
		/// <inheritdoc />
		protected override int RowSize => XmcWaveformDataFile.RowSize;

		/// <summary>
		/// Keyed by file mapping index; only the first header read for an index is kept.
		/// </summary>
		private readonly Dictionary<int, WaveformDataHeader> _headersByFileIndex = new Dictionary<int, WaveformDataHeader>();

		public XmcWaveformPointDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, ch.AlraBex.Lantaria.Common.Configuration.DataEntities.WaveformPointDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, streamMode, filterConstraints)
		{

		}

		/// <inheritdoc />
		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem)
		{
			// This reader builds no data items; any call here throws.
			throw new NotSupportedException();
		}

		/// <inheritdoc />
		protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
		{
			if (XmcWaveformDataFile.TryParseMinMaxValues(rowBytesWithoutTimestamp, out float minValue, out float maxValue))
			{
				// The peak-to-peak spread of the row: for example, min 1 and max 3.5 give 2.5.
				value = Math.Abs(maxValue - minValue);
				return true;
			}

			value = default;
			return false;
		}

		/// <inheritdoc />
		protected override bool TryReadWaveform(byte[] rowBytesWithoutTimestamp, int fileIndex, DateTime timestamp, out WaveformInfo? waveformInfo)
		{
			// A missing header means this file's start was never read, which is raised as an
			// exception rather than returned as a failed row.
			if (!_headersByFileIndex.TryGetValue(fileIndex, out WaveformDataHeader? header) || header == null)
			{
				throw new InvalidOperationException($"Seems like no binary header has been read for the file, {nameof(TryReadWaveform)} should not fail.");
			}

			// From the row, only the continuous flag, max value, flags, duration and sample offset
			// are kept.
			if (!XmcWaveformDataFile.TryParseRow(rowBytesWithoutTimestamp, out bool continuousFlag, out _, out float maxValue, out XmcDataFlags flags, out _, out TimeSpan duration, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out long posInBinaryFile))
			{
				waveformInfo = null;
				return false;
			}

			// Samples are always read here, since there is no header-only mode; a null or empty
			// array counts as a failed row.
			if (!XmcWaveformDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), posInBinaryFile, header.PointCount, header.DataFormat, header.ScaleRange.Min, header.ScaleRange.Max, out float[]? data) || data == null || !data.Any())
			{
				waveformInfo = null;
				return false;
			}

			// Sampling settings come from the parent waveform entity, not from the row's cal and
			// bandwidth.
			var samplingSettings = DataEntity.ParentWaveformDataEntity.Sampling;
			// maxValue is passed only for continuous rows, otherwise null; the flags are converted
			// into error strings.
			waveformInfo = new WaveformInfo(samplingSettings, timestamp, duration, continuousFlag ? (float?)maxValue : default, data, flags.ToLantariaError());
			return true;
		}

		/// <inheritdoc />
		protected override bool TryGetMinMaxValues(byte[] rowBytesWithoutTimestamp, DateTime timestamp, out float minValue, out DateTime timeOfMinValue, out float maxValue, out DateTime timeOfMaxValue, out IEnumerable<string>? dataQualityErrors)
		{
			// These outputs are a min/max pair with their times, taken from later row fields than
			// the two float outputs near the start of the same parse call.
			bool parsingSuccessful = XmcWaveformDataFile.TryParseRow(rowBytesWithoutTimestamp, out _, out _, out _, out XmcDataFlags flags, out _, out _, out _, out _, out _, out _, out _, out _, out _, out minValue, out timeOfMinValue, out maxValue, out timeOfMaxValue, out _, out _, out _);
			// dataQualityErrors is set from the flags whatever the parse result.
			dataQualityErrors = flags.ToLantariaError();

			return parsingSuccessful;
		}

		/// <inheritdoc />
		protected override bool TryReadFileHeader()
		{
			// The header is read only at a file's start; PositionInFile then skips it so that rows
			// are read after it.
			if (IsBeginningOfFile())
			{
				if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out WaveformDataHeader? header))
				{
					_logger.Error("Cannot read file header to access data for reader " + ReaderName + ", can not continue loading data.");
					return false;
				}

				// Keeps the first header per index and stops Dictionary.Add from throwing on a
				// duplicate key.
				if (!_headersByFileIndex.ContainsKey(CurrentFileMappingIndex))
				{
					_headersByFileIndex.Add(CurrentFileMappingIndex, header);
				}

				PositionInFile += HeaderSizeInBytes;
			}

			return true;
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcWaveformPointDataFilesReader));
	}
}
