/*
 * Reads orbit records, where each row yields a pair of X and Y waveforms that share one timestamp.
 * At the start of a file, TryReadFileHeader stores the binary header in m_header and moves
 * PositionInFile past it. TryParse then decodes the fixed-size row. Unless only headers are
 * wanted, it also fetches both sample arrays from the variable-size data, using that header's data
 * format and scale range. The row's metadata is copied into both waveform items, and only the
 * flags differ between X and Y.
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
	internal class XmcOrbitDataFilesReader : HdDynamicDataFilesReader<XmcOrbitDataEntity>
	{
		/// <summary>
		/// Holds the header last read by TryReadFileHeader; TryParse uses it for every row that
		/// follows, whatever its fileIndex.
		/// </summary>
		private DataHeaderWithDataFormat? m_header;

		/// <inheritdoc />
		protected override int RowSize => XmcWaveformPairDataFile.RowSize;

		/// <inheritdoc />
		public XmcOrbitDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, XmcOrbitDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
		{
		}

		/// <inheritdoc />
		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem)
		{
			// TryParse cannot decode samples without a header, so reaching it before any header
			// was read is raised as an exception rather than reported as a bad row.
			if (m_header == null)
			{
				throw new InvalidOperationException("Seems like no binary header has been read for the file of the current file mapping, this should not happen.");
			}

			// posInBinaryFile is where this row's samples sit in the variable-size data; the other
			// outputs are per-row metadata shared by both axes.
			if (!XmcWaveformPairDataFile.TryParseRow(rowBytesWithoutTimestamp, out bool continuousFlag, out float minValue, out float maxValue, out XmcDataFlags xFlags, out XmcDataFlags yFlags, out TimeSpan upTime, out TimeSpan duration, out float bandwidth, out float amplitude, out float relOrdinate, out float slope, out float offset, out float config, out int cal, out long posInBinaryFile))
			{
				LogRowParseError(_logger, timestamp, fileIndex);

				dataItem = null;
				return false;
			}

			// In header-only mode the sample read is skipped and both arrays stay null, so each
			// axis becomes an item holding only entity and timestamp.
			float[]? xData = null;
			float[]? yData = null;
			if (!HeaderOnly && !XmcWaveformPairDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), posInBinaryFile, m_header.DataFormat, m_header.ScaleRange.Min, m_header.ScaleRange.Max, out xData, out yData))
			{
				dataItem = null;
				return false;
			}

			XmcWaveformDataItem xWaveformDataItem;
			XmcWaveformDataItem yWaveformDataItem;
			// Sampling settings are derived from cal and bandwidth; X takes xFlags and Y takes
			// yFlags, and all other values are the same for both.
			xWaveformDataItem = xData != null ? new XmcWaveformDataItem(DataEntity.XWaveform, timestamp, xData, XmcSamplingSettings.GetSamplingSettings(cal, bandwidth), continuousFlag, minValue, maxValue, upTime, duration, bandwidth, amplitude, relOrdinate, slope, offset, config, xFlags, cal) : new XmcWaveformDataItem(DataEntity.XWaveform, timestamp);
			yWaveformDataItem = yData != null ? new XmcWaveformDataItem(DataEntity.YWaveform, timestamp, yData, XmcSamplingSettings.GetSamplingSettings(cal, bandwidth), continuousFlag, minValue, maxValue, upTime, duration, bandwidth, amplitude, relOrdinate, slope, offset, config, yFlags, cal) : new XmcWaveformDataItem(DataEntity.YWaveform, timestamp);

			dataItem = new XmcOrbitDataItem(DataEntity, timestamp, xWaveformDataItem, yWaveformDataItem);
			return true;
		}

		/// <inheritdoc />
		protected override bool TryReadFileHeader()
		{
			// The header is read only when the reader is at the start of a file; adding
			// HeaderSizeInBytes to PositionInFile makes the next row read begin after it.
			if (IsBeginningOfFile())
			{
				if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out m_header))
				{
					_logger.Error("Cannot read file header to access data for reader " + ReaderName + ", can not continue loading data.");
					return false;
				}

				PositionInFile += HeaderSizeInBytes;
			}

			return true;
		}

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcOrbitDataFilesReader));
	}
}
