/*
 * Turns each row of a full spectrum file into a data item holding an X and a Y spectrum. It builds
 * on the generic dynamic files reader, which supplies the row bytes, the per-file variable-size
 * data reader and the HeaderOnly mode. TryReadFileHeader must first run at the start of a file to
 * fill the header with data format and scale range, which TryParse needs to decode the spectra.
 * TryParse reads the fixed part of a row through DmsFullSpectrumDataFile and, unless HeaderOnly is
 * set, the spectrum arrays at the position that row stores. TryParseSpeedValue returns a row's
 * speed without building an item.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    internal class
        DmsFullSpectrumDataFileReader : HdDynamicDataFilesReader<IDmsFullSpectrumDataEntity>
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DmsFullSpectrumDataFileReader));
        /// <summary>
        /// Set only by TryReadFileHeader. TryParse throws while it is null, and each row's spectrum
        /// decoding uses its data format and scale range.
        /// </summary>
        private DataHeaderWithDataFormat _header;
        /// <summary>
        /// 89 bytes per row, taken from the shared file constants so reader and writer agree.
        /// </summary>
        protected override int RowSize => DmsFullSpectrumDataFile.RowSize;

        public DmsFullSpectrumDataFileReader(IEnumerable<IHdFileMapping> fileMappings,
                                             IFilesArchive filesArchive,
                                             IFilesLock filesLock,
                                             IFileHeaderInformation fileHeaderInformation,
                                             IDmsFullSpectrumDataEntity dataEntity,
                                             DataEntityCacheGroup dataEntityCacheGroup,
                                             IEnumerable<TimeRange> timeRanges,
                                             bool headerOnly,
                                             FileArchiveStreamMode streamMode,
                                             params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings,
                   filesArchive,
                   filesLock,
                   fileHeaderInformation,
                   dataEntity,
                   dataEntityCacheGroup,
                   timeRanges,
                   headerOnly,
                   streamMode,
                   filterConstraints)
        {
        }

        /// <summary>
        /// Builds a DmsFullSpectrumDataItem from one row: fixed fields first, then the spectra from
        /// the variable-size stream unless HeaderOnly is set. It returns false with dataItem null
        /// when the fixed part fails (logged) or when the spectrum read fails (not logged).
        /// </summary>
        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            // Rows can't be decoded without the header's data format, so reading rows before
            // TryReadFileHeader throws instead of returning false.
            if (_header == null)
            {
                throw new InvalidOperationException("Header has not been read into the SpectrumFileReader.");
            }

            // Left null when HeaderOnly skips the variable-size read; the branches below use that
            // null to build header-only spectra.
            LantariaPolarValue[] xSpectrumPolarValue = null;
            LantariaPolarValue[] ySpectrumPolarValue = null;
            if (!DmsFullSpectrumDataFile.TryParseRow(rowBytesWithoutTimestamp,
                                                     out var hasSpeed,
                                                     out var startSpeedValue,
                                                     out var endSpeedValue,
                                                     out var xSpectrumDataFlags,
                                                     out var ySpectrumDataFlags,
                                                     out var startDeltaTime,
                                                     out var endDeltaTime,
                                                     out var startSamplingFrequency,
                                                     out var endSamplingFrequency,
                                                     out var startDcValue,
                                                     out var endDcValue,
                                                     out var startCmvValue,
                                                     out var endCmvValue,
                                                     out var pointCountPerRotation,
                                                     out var sourceWaveformSize,
                                                     out var positionInVariableSizeDataStream))
            {
                LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }

            if (!HeaderOnly)
            {
                // The variable-size data reader is looked up by file index, so each row's arrays
                // are read from the stream that belongs to its own file.
                var binaryReader = GetVariableSizeDataBinaryReader(fileIndex);
                if (!DmsFullSpectrumDataFile.TryParseVariableSizeDataRow(binaryReader,
                                                                         positionInVariableSizeDataStream,
                                                                         _header.DataFormat,
                                                                         _header.ScaleRange.Min,
                                                                         _header.ScaleRange.Max,
                                                                         out xSpectrumPolarValue,
                                                                         out ySpectrumPolarValue))
                {
                    dataItem = null;
                    return false;
                }
            }

            DmsSpectrumDataItem xSpectrum;
            // A null array outside HeaderOnly means no spectrum was read, so the row is rejected.
            // In HeaderOnly mode the item carries only the entity and the timestamp, and the fixed
            // fields parsed above are not passed on.
            if (xSpectrumPolarValue == null)
            {
                if (!HeaderOnly)
                {
                    dataItem = null;
                    return false;
                }

                // The as cast gives null for an entity of another type, where the direct casts in
                // the other branches would throw.
                xSpectrum = new DmsSpectrumDataItem(DataEntity.XSpectrum as IDmsSpectrumDataEntity,
                                                    timestamp);
            }
            else
            {
                // Sampling settings come from pointCountPerRotation and the start sampling
                // frequency only. X and Y receive the same fixed-part values and differ only in
                // their arrays and flag words.
                xSpectrum = new DmsSpectrumDataItem((IDmsSpectrumDataEntity)DataEntity.XSpectrum,
                                                    timestamp,
                                                    xSpectrumPolarValue,
                                                    sourceWaveformSize,
                                                    DmsSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency),
                                                    hasSpeed,
                                                    startSpeedValue,
                                                    endSpeedValue,
                                                    startDeltaTime,
                                                    endDeltaTime,
                                                    startSamplingFrequency,
                                                    endSamplingFrequency,
                                                    startDcValue,
                                                    endDcValue,
                                                    startCmvValue,
                                                    endCmvValue,
                                                    xSpectrumDataFlags,
                                                    pointCountPerRotation);
            }

            DmsSpectrumDataItem ySpectrum;
            // Same rule as for X: the Y spectrum must be present unless HeaderOnly is set.
            if (ySpectrumPolarValue == null)
            {
                if (!HeaderOnly)
                {
                    dataItem = null;
                    return false;
                }

                ySpectrum = new DmsSpectrumDataItem((IDmsSpectrumDataEntity)DataEntity.YSpectrum, timestamp);
            }
            else
            {
                ySpectrum = new DmsSpectrumDataItem((IDmsSpectrumDataEntity)DataEntity.YSpectrum,
                                                    timestamp,
                                                    ySpectrumPolarValue,
                                                    sourceWaveformSize,
                                                    DmsSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency),
                                                    hasSpeed,
                                                    startSpeedValue,
                                                    endSpeedValue,
                                                    startDeltaTime,
                                                    endDeltaTime,
                                                    startSamplingFrequency,
                                                    endSamplingFrequency,
                                                    startDcValue,
                                                    endDcValue,
                                                    startCmvValue,
                                                    endCmvValue,
                                                    ySpectrumDataFlags,
                                                    pointCountPerRotation);
            }

            // Both spectra share the row timestamp and sit under the full spectrum entity.
            dataItem = new DmsFullSpectrumDataItem(DataEntity, timestamp, xSpectrum, ySpectrum);
            return true;
        }

        protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp,
                                                                    out float speed)
        {
            // Delegates to the speed-only parser, which yields NoValue for rows stored without
            // speed.
            return DmsFullSpectrumDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
        }

        /// <summary>
        /// Reads the header only when the current reader is at the start of a file, then moves
        /// PositionInFile past it so rows are read after the header. At any other position it
        /// returns true and keeps the header it already holds.
        /// </summary>
        protected override bool TryReadFileHeader()
        {
            if (IsBeginningOfFile())
            {
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _header))
                {
                    _logger.Error("Cannot read the header in file: " + ReaderName);
                    return false;
                }

                PositionInFile += HeaderSizeInBytes;
            }

            return true;
        }
    }
}
