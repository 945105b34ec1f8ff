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

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
	internal class XmcSpectrumDataFilesReader : HdDynamicDataFilesReader<XmcSpectrumDataEntity>
	{
		private DataHeaderWithDataFormat? m_header;

		protected override int RowSize => XmcSpectrumDataFile.RowSize;

		public XmcSpectrumDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, XmcSpectrumDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
		{
		}

		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem)
		{
			if (m_header == null)
			{
				throw new InvalidOperationException("Seems like no binary header has been read for the file of the current file mapping, this should not happen.");
			}

			if (!XmcSpectrumDataFile.TryParseRow(rowBytesWithoutTimestamp, out int sourceWaveformSize, out bool hasSpeed, out float startSpeedValue, out float endSpeedValue, out XmcDataFlags dataFlags, out TimeSpan startDeltaTime, out TimeSpan endDeltaTime, out float startSamplingFrequency, out float endSamplingFrequency, out float startDcValue, out float endDcValue, out float startCmvValue, out float endCmvValue, out int pointCountPerRotation, out bool hasPhase, out long positionInVariableSizeDataStream))
			{
				LogRowParseError(_logger, timestamp, fileIndex);

				dataItem = null;
				return false;
			}

			if (HeaderOnly)
			{
				dataItem = new XmcSpectrumDataItem(DataEntity, timestamp, true);
				return true;
			}

			var samplingSettings = XmcSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency);
			if (hasPhase)
			{
				if (!XmcSpectrumDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), positionInVariableSizeDataStream, m_header.DataFormat, m_header.ScaleRange.Min, m_header.ScaleRange.Max, out LantariaPolarValue[] polarValues))
				{
					dataItem = null;
					return false;
				}

				dataItem = new XmcSpectrumDataItem(DataEntity, timestamp, polarValues, sourceWaveformSize, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, dataFlags, pointCountPerRotation);
				return true;
			}

			if (!XmcSpectrumDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), positionInVariableSizeDataStream, m_header.DataFormat, m_header.ScaleRange.Min, m_header.ScaleRange.Max, out float[] amplitudeValues))
			{
				dataItem = null;
				return false;
			}

			dataItem = new XmcSpectrumDataItem(DataEntity, timestamp, amplitudeValues, sourceWaveformSize, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, dataFlags, pointCountPerRotation);
			return true;
		}

		protected override bool TryReadFileHeader()
		{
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

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcSpectrumDataFilesReader));
	}
}
