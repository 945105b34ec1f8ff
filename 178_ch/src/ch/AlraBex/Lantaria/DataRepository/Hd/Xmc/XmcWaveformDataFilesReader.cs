/*
 * Reads single-axis waveform rows into waveform items. TryReadFileHeader stores each file's header
 * under the current file mapping index, and TryParse later looks it up by the row's fileIndex, so
 * both must use the same index space. Each row is decoded in two stages: first its fixed-size
 * metadata, then, unless in header-only mode, its samples from the variable-size data at the row's
 * stored offset. The header's point count sets how many samples are read.
 * TryParsePrioritizationValue ranks rows by the spread between their min and max.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	internal class XmcWaveformDataFilesReader : HdDynamicDataFilesReader<XmcWaveformDataEntity>
	{
		/// <inheritdoc />
		protected override int RowSize => XmcWaveformDataFile.RowSize;

		/// <summary>
		/// Keyed by file mapping index; only the first header read for an index is kept.
		/// </summary>
		private readonly Dictionary<int, WaveformDataHeader> m_headersByFileIndex = new Dictionary<int, WaveformDataHeader>();

		public XmcWaveformDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, XmcWaveformDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
			: base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
		{
		}

		/// <inheritdoc />
		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem)
		{
			// A missing header means a row was reached for a file whose start was never read,
			// which is raised as an exception.
			if (!m_headersByFileIndex.TryGetValue(fileIndex, out WaveformDataHeader? header) || header == null)
			{
				throw new InvalidOperationException("Should not happen, correct header could not be retrieved for row!");
			}

			// The discarded outputs are row fields this reader does not use; posInBinaryFile
			// locates the samples.
			if (!XmcWaveformDataFile.TryParseRow(rowBytesWithoutTimestamp, out bool continuousFlag, out float minValue, out float maxValue, out XmcDataFlags flags, out TimeSpan upTime, out TimeSpan duration, out float bandwidth, out float amplitude, out float relOrdinate, out float slope, out float offset, out float config, out int cal, out _, out _, out _, out _, out _, out _, out long posInBinaryFile))
			{
				LogRowParseError(_logger, timestamp, fileIndex);

				dataItem = null;
				return false;
			}

			float[]? data = null;
			// The point count, data format and scale range of this file's header drive how the
			// samples are decoded.
			if (!HeaderOnly && !XmcWaveformDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), posInBinaryFile, header.PointCount, header.DataFormat, header.ScaleRange.Min, header.ScaleRange.Max, out data))
			{
				dataItem = null;
				return false;
			}

			// Outside header-only mode a successful read must have produced samples; null is
			// raised as an exception instead of being returned as a failed row.
			if (data == null && !HeaderOnly)
			{
				throw new ArgumentNullException(nameof(data));
			}

			// Header-only mode yields an item with only entity and timestamp; otherwise sampling
			// settings come from cal and bandwidth.
			dataItem = data != null ? new XmcWaveformDataItem(DataEntity, timestamp, data, XmcSamplingSettings.GetSamplingSettings(cal, bandwidth), continuousFlag, minValue, maxValue, upTime, duration, bandwidth, amplitude, relOrdinate, slope, offset, config, flags, cal) : new XmcWaveformDataItem(DataEntity, timestamp);
			return true;
		}

		protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
		{
			if (XmcWaveformDataFile.TryParseMinMaxValues(rowBytesWithoutTimestamp, out float minValue, out float maxValue))
			{
				// Example: min -2.5 and max 4 give 6.5; Math.Abs keeps the result non-negative
				// even if min exceeds max.
				value = Math.Abs(maxValue - minValue);
				return true;
			}

			value = default;
			return false;
		}

		/// <inheritdoc />
		protected override bool TryReadFileHeader()
		{
			if (IsBeginningOfFile())
			{
				if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out WaveformDataHeader? header))
				{
					_logger.Error("Cannot read file header to access data for reader " + ReaderName + ", can not continue loading data.");
					return false;
				}

				// Guards Dictionary.Add, which throws on a duplicate key, in case the start of the
				// same mapping is read again.
				if (!m_headersByFileIndex.ContainsKey(CurrentFileMappingIndex))
				{
					m_headersByFileIndex.Add(CurrentFileMappingIndex, header);
				}

				PositionInFile += HeaderSizeInBytes;
			}

			return true;
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcWaveformDataFilesReader));
	}
}
