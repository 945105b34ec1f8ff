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
	internal class XmcFullSpectrumDataFilesReader : HdDynamicDataFilesReader<XmcFullSpectrumDataEntity>
	{
		private DataHeaderWithDataFormat? m_header;

		protected override int RowSize => XmcWaveformPairDataFile.RowSize;

		public XmcFullSpectrumDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, XmcFullSpectrumDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
		{
		}

		protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem)
		{
			if (m_header == null)
			{
				throw new InvalidOperationException("Seems like no binary header has been read for the file of the current file mapping, this should not happen.");
			}

			if (!XmcWaveformPairDataFile.TryParseRow(rowBytesWithoutTimestamp, out bool hasSpeed, out float startSpeedValue, out float endSpeedValue, out XmcDataFlags xFlags, out XmcDataFlags yFlags, out TimeSpan startDeltaTime, out TimeSpan endDeltaTime, out float startSamplingFrequency, out float endSamplingFrequency, out float startDcValue, out float endDcValue, out float startCmvValue, out float endCmvValue, out int pointCountPerRotation, out long positionInVariableSizeDataStream))
			{
				LogRowParseError(_logger, timestamp, fileIndex);

				dataItem = null;
				return false;
			}

			float[]? xData = null;
			float[]? yData = null;
			if (!HeaderOnly && !XmcWaveformPairDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), positionInVariableSizeDataStream, m_header.DataFormat, m_header.ScaleRange.Min, m_header.ScaleRange.Max, out xData, out yData))
			{
				dataItem = null;
				return false;
			}

			var samplingSettings = XmcSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency);
			var xSpectrumDataItem = xData != null ? new XmcSpectrumDataItem(DataEntity.XSpectrum, timestamp, xData, 0, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, xFlags, pointCountPerRotation) : new XmcSpectrumDataItem(DataEntity.XSpectrum, timestamp, true);
			var ySpectrumDataItem = yData != null ? new XmcSpectrumDataItem(DataEntity.YSpectrum, timestamp, yData, 0, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, yFlags, pointCountPerRotation) : new XmcSpectrumDataItem(DataEntity.YSpectrum, timestamp, true);

			dataItem = new XmcFullSpectrumDataItem(DataEntity, timestamp, xSpectrumDataItem, ySpectrumDataItem);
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

		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmcFullSpectrumDataFilesReader));
	}
}
