/*
 * Reads orbit rows from HD data files and turns each into an XmxOrbitDataItem that holds one X and
 * one Y waveform item. The base reader calls TryReadFileHeader first, which reads the header at
 * the start of a file and keeps it in _header. It then calls TryParse for every row. A row has two
 * parts. The fixed-size row holds the shared scalar values and a position into a separate
 * variable-size data file, and the waveforms for both axes are read from that position. In
 * header-only mode the waveforms are skipped, and each axis item carries only its timestamp.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    internal class OrbitDataFileReader : HdDynamicDataFilesReader<XmxOrbitDataEntity>
    {
        #region Logging

        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(OrbitDataFileReader).FullName);

        #endregion

        #region Initialization

        /// <summary>
        /// Holds the data format and scale range that TryParse needs to decode waveform values. It
        /// stays null until TryReadFileHeader has read a header. After that it keeps the last
        /// header read, because later calls do not touch it unless the reader is back at the start
        /// of a file.
        /// </summary>
        private DataHeaderWithDataFormat _header;

        public OrbitDataFileReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive,
            IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, XmxOrbitDataEntity dataEntity,
            DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges,
            bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup,
                timeRanges, headerOnly, streamMode, filterConstraints)
        {
        }

        #endregion

        #region Behaviors

        /// <summary>
        /// The row length comes from the row parser, so the layout that
        /// XmxOrbitDataFileRowWriter.Serialize writes and the one read here share a single size.
        /// </summary>
        protected override int RowSize
        {
            get
            {
                return XmxOrbitDataFileRowParser.RowSize;
            }
        }

        protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
        {
            // TryParse depends on TryReadFileHeader having run for the current file, since the
            // waveform decoding below needs _header's data format and scale range.
            if (_header == null)
            {
                throw new InvalidOperationException("The header needs to be read.");
            }

            float[] xWaveformValue = null;
            float[] yWaveformValue = null;

            // Parsing the fixed-size part gives the scalar values that both axes share, one flags
            // value per axis, and the stream position where this row's waveforms start in the
            // variable-size data file.
            if (!XmxOrbitDataFileRowParser.TryParseRow(rowBytesWithoutTimestamp, out var hasSpeed, out var startSpeedValue, out var endSpeedValue,
                    out var xDataFlags, out var yDataFlags, out var startDeltaTime, out var endDeltaTime, out var startSamplingFrequency, out var endSamplingFrequency, out var startDcValue, out var endDcValue,
                    out var startCmvValue, out var endCmvValue, out var pointCountPerRotation, out var variableSizeDataFileStreamPosition))
            {
                // Only this failure is logged. When the waveform data cannot be read or comes back
                // incomplete, the method below returns false without logging.
                LogRowParseError(_logger, timestamp, fileIndex);
                dataItem = null;
                return false;
            }

            // ReSharper disable once InvertIf
            if (!HeaderOnly)
            {
                // The scale range minimum and maximum from the header are passed so that
                // ScaledUInt16 values can be mapped back to floats. The X array is read first and
                // then the Y array, the same order the writer uses.
                if (!XmxOrbitDataFileRowParser.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), variableSizeDataFileStreamPosition,
                        _header.DataFormat, _header.ScaleRange.Min, _header.ScaleRange.Max, out xWaveformValue, out yWaveformValue))
                {
                    dataItem = null;
                    return false;
                }

                // The row is rejected unless both axes have a waveform. A row where only one array
                // could be read gives no item.
                if (xWaveformValue == null || yWaveformValue == null)
                {
                    dataItem = null;
                    return false;
                }
            }

            // In header-only mode both arrays stay null, so the constructor that takes only the
            // entity and timestamp is used. Otherwise the sampling settings are derived from
            // pointCountPerRotation and the start sampling frequency.
            var xWaveformDataItem = xWaveformValue == null
                ? new XmxWaveformDataItem(DataEntity.XWaveform, timestamp)
                : new XmxWaveformDataItem(DataEntity.XWaveform, timestamp, xWaveformValue,
                    XmxSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency), hasSpeed, startSpeedValue, endSpeedValue,
                    startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue,
                    xDataFlags, pointCountPerRotation);

            // The Y item gets the same speed, delta time, frequency, DC and CMV values as the X
            // item. Only its waveform values and flags differ.
            var yWaveformDataItem = yWaveformValue == null
                ? new XmxWaveformDataItem(DataEntity.YWaveform, timestamp)
                : new XmxWaveformDataItem(DataEntity.YWaveform, timestamp, yWaveformValue,
                    XmxSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency), hasSpeed, startSpeedValue, endSpeedValue,
                    startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue,
                    yDataFlags, pointCountPerRotation);

            dataItem = new XmxOrbitDataItem(DataEntity, timestamp, xWaveformDataItem, yWaveformDataItem);
            return true;
        }

        protected override bool TryReadFileHeader()
        {
            // The header is only read when the reader is at the start of a file. At any other
            // position the method returns true and leaves the header kept from before unchanged.
            if (IsBeginningOfFile())
            {
                if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _header))
                {
                    _logger.Error("File header cannot be read for the reader " + ReaderName + ".");
                    return false;
                }

                // Moves the position past the header so that the next row read starts at the first
                // data row.
                PositionInFile += HeaderSizeInBytes;
            }

            return true;
        }

        #endregion
    }
}
