using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Demodulation.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataAccess.WaveformDataItem;

/// <summary>
/// Represents a collection of <see cref="IHdFileMapping"/> from a specific type on files.
/// </summary>
internal class WaveformDataFilesReader : HdDynamicDataFilesReader<IDemodulationWaveformDataEntity>
{
    #region Static Fields

    private static readonly Logger _logger = LoggerProvider.GetLogger("HD File");

    #endregion

    #region Fields

    /// <summary>
    /// Header of each file, filled by TryReadFileHeader. TryParse needs it to know the point count,
    /// format and scale range of that file's samples.
    /// </summary>
    private readonly Dictionary<int, WaveformDataHeader> _headersByFileIndex = new Dictionary<int, WaveformDataHeader>();

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="WaveformDataFilesReader"/> class.
    /// </summary>
    /// <param name="fileMappings">An enumeration of <see cref="HdFileMapping"/> corresponding to the data file to be read store on disk.</param>
    /// <param name="filesArchive">An <see cref="IFilesArchive"/> which contains the original files stored on disk.</param>
    /// <param name="filesLock">An <see cref="IFilesLock"/> which is used to handle concurrent file accessing.</param>
    /// <param name="fileHeaderInformation">An <see cref="IFileHeaderInformation"/> which describes the header of the file in terms of size and properties.</param>
    /// <param name="dataEntity">The <see cref="IDemodulationWaveformDataEntity"/> associated to the file being read.</param>
    /// <param name="dataEntityCacheGroup">The cache containing the data of the data entity for which to read the file.</param>
    /// <param name="timeRanges">An enumeration of <see cref="TimeRange"/> to be read.</param>
    /// <param name="headerOnly">A boolean value indicating if the data item to be read should contain only the header or not.</param>
    /// <param name="streamMode">An <see cref="FileArchiveStreamMode"/> value which indicates how the file stream shall be opened.</param>
    /// <param name="filterConstraints">An <see cref="IDataFilterConstraint"/> enumeration used to specify if any filter need to be used while reading the data file.</param>
    public WaveformDataFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
                                   IFileHeaderInformation fileHeaderInformation,
                                   IDemodulationWaveformDataEntity dataEntity, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<TimeRange> timeRanges,
                                   bool headerOnly, FileArchiveStreamMode streamMode, params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
    {
    }

    #endregion

    #region Overriden Properties

    /// <inheritdoc />
    protected override int RowSize => WaveformDataFileHelper.RowSize;

    #endregion

    #region Overriden Methods

    /// <inheritdoc />
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem dataItem)
    {
        // The header for this file index must have been read by TryReadFileHeader before any row
        // of the file is parsed.
        if (!_headersByFileIndex.TryGetValue(fileIndex, out var dataHeader) || (dataHeader == null))
        {
            throw new InvalidOperationException("The file header has not been read yet for the current file.");
        }

        //Row values
        if (!WaveformDataFileHelper.TryParseRow(rowBytesWithoutTimestamp, out var samplingSettings, out var hasSpeed, out var startSpeedValue, out var endSpeedValue,
                                                   out var flags, out var minValue, out var timeOfMinValue,
                                                   out var maxValue,
                                                   out var timeOfMaxValue, out var meanValue, out var stdDeviation, out var positionInVariableSizeDataFile))
        {
            // An unparsable row is logged and skipped rather than stopping the read.
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            return false;
        }

        //Signal samples
        float[] signalSamples = null;
        // In header-only mode the samples are not read and the item carries null samples.
        // Otherwise they are decoded with the settings from this file's own header, not the
        // current writer options.
        if (!HeaderOnly
            && !WaveformDataFileHelper.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), positionInVariableSizeDataFile, dataHeader.PointCount,
                                                                      dataHeader.DataFormat, dataHeader.ScaleRange.Min, dataHeader.ScaleRange.Max, out signalSamples))
        {
            dataItem = null;
            return false;
        }

        dataItem = new DemodulationWaveformDataItem(DataEntity, timestamp, flags, signalSamples, samplingSettings, hasSpeed, startSpeedValue, endSpeedValue);

        return true;
    }

    /// <inheritdoc />
    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        return WaveformDataFileHelper.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }

    /// <inheritdoc />
    protected override bool TryParsePrioritizationValue(byte[] rowBytesWithoutTimestamp, out float value)
    {
        // The prioritization value is the peak-to-peak range. For example, min -2 and max 3 give
        // 5.
        if (WaveformDataFileHelper.TryParseMinMaxValues(rowBytesWithoutTimestamp, out var minValue, out var maxValue))
        {
            value = Math.Abs(maxValue - minValue);
            return true;
        }

        value = 0;
        return false;
    }

    /// <inheritdoc />
    protected override bool TryReadFileHeader()
    {
        // The header is read only at the start of a file, and the position is then advanced past
        // it so that row reading starts after it.
        if (IsBeginningOfFile())
        {
            //Try to read signal file header
            if (!HdWaveformDataFileHeaderInformation.TryReadHeader(CurrentBinaryReader, out var dataHeader))
            {
                _logger.Error($"The signal file header cannot be parsed for file mapping {ReaderName}.");
                return false;
            }

            // If a file index is read again, the first header stored for it is kept.
            if (!_headersByFileIndex.ContainsKey(CurrentFileMappingIndex))
            {
                _headersByFileIndex.Add(CurrentFileMappingIndex, dataHeader);
            }
            PositionInFile += HeaderSizeInBytes;
        }

        return true;
    }

    #endregion
}
