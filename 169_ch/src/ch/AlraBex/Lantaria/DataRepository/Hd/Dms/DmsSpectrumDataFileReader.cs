/*
 * Reads spectrum rows from HD data files into DmsSpectrumDataItem objects. The base reader calls
 * TryReadFileHeader, which stores the data format and scale range when positioned at the start of
 * a file, and it calls TryParse for each row. TryParse decodes the fixed row through
 * DmsSpectrumDataFileRowParser. Unless only headers are wanted, it then follows the row's stored
 * position into the variable-size stream and loads the waveform using the format from that header.
 * Speed-only reads go through TryParseSpeedValue instead.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    internal class DmsSpectrumDataFileReader : HdDynamicDataFilesReader<IDmsSpectrumDataEntity>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.DataRepository.Hd.Dms DmsSpectrumDataFileReader");

        /// <summary>
        /// Set by TryReadFileHeader; TryParse throws while this is still null, so a header must be
        /// read before any row.
        /// </summary>
        private DataHeaderWithDataFormat _header;

        protected override int RowSize => 85;

        public DmsSpectrumDataFileReader(IEnumerable<IHdFileMapping> fileMappings,
                 IFilesArchive filesArchive,
                 IFilesLock filesLock,
                 IFileHeaderInformation fileHeaderInformation,
                 IDmsSpectrumDataEntity dataEntity,
                 DataEntityCacheGroup dataEntityCacheGroup,
                 IEnumerable<TimeRange> timeRanges, bool headerOnly,
                 FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
        {
        }

        protected override bool TryParse(DateTime timestamp, Byte[] rowBytesWithoutTimestamp, Int32 fileIndex, out ILantariaDataItem dataItem)
        {
            if (_header == null) throw new InvalidOperationException("header must not be null ");

            LantariaPolarValue[] waveform = null;

            if (!DmsSpectrumDataFileRowParser.TryParseRow(rowBytesWithoutTimestamp, out var sourceWaveformSize, out var hasSpeed, out var startSpeedValue, out var endSpeedValue, out var dataFlags, out var startDeltaTime, out var endDeltaTime, out var startSamplingFrequency, out var endSamplingFrequency, out var startDcValue, out var endDcValue, out var startCmvValue, out var endCmvValue, out var pointCountPerRotation, out var positionInVariableSizeDataStream))
            {
                LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }

            // In header-only mode the variable-size stream is never touched, and the fixed-row
            // fields parsed above are not passed on.
            if (!HeaderOnly)
            {
                // A failed waveform read returns false without logging, unlike a failed fixed-row
                // parse.
                if (!DmsSpectrumDataFileRowParser.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), positionInVariableSizeDataStream, _header.DataFormat, _header.ScaleRange.Min, _header.ScaleRange.Max, out waveform))
                {
                    dataItem = null;
                    return false;
                }
            }

            // Outside header-only mode a null waveform counts as a failure; in header-only mode
            // the item carries only the entity and the timestamp.
            if (waveform is null)
            {
                if (!HeaderOnly)
                {
                    dataItem = null;
                    return false;
                }

                dataItem = new DmsSpectrumDataItem(DataEntity, timestamp);
            }
            else
            {
                // The sampling settings are derived from pointCountPerRotation and the start
                // sampling frequency, not from the sampling mode and bandwidth that the writer
                // stores at the start of the row.
                dataItem = new DmsSpectrumDataItem(DataEntity, timestamp, waveform, sourceWaveformSize,
                    DmsSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency), hasSpeed,
                    startSpeedValue,
                    endSpeedValue, startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency,
                    startDcValue, endDcValue, startCmvValue, endCmvValue, dataFlags, pointCountPerRotation);
            }

            return true;
        }

        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
        {
            return DmsSpectrumDataFileRowParser.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
        }

        protected override Boolean TryReadFileHeader()
        {
            // The header is read only at the start of a file, and PositionInFile then moves past
            // HeaderSizeInBytes so that row reading begins after it. Anywhere else the method
            // returns true and keeps the header already held.
            if (IsBeginningOfFile())
            {
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _header))
                {
                    _logger.Error($"Failed to read header of {ReaderName}");
                    return false;
                }

                PositionInFile += HeaderSizeInBytes;
            }

            return true;
        }
    }
}
