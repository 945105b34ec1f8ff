/*
 * Reads spectrum records for one entity back from data files and turns each fixed-size row into an
 * XmxSpectrumDataItem. The base reader drives the loop. TryReadFileHeader keeps the data format
 * and scale range from each file's header. TryParse then decodes each row with
 * XmxSpectrumDataFile.TryParseRow and, unless only headers are wanted, fetches the row's values
 * from that file's variable-size stream. Rows with the phase flag yield polar values, others plain
 * floats, and TryParseSpeedValue gives the base reader a row's speed without a full parse.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

internal sealed class XmxSpectrumDataFilesReader : HdDynamicDataFilesReader<IXmxSpectrumDataEntity>
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxSpectrumDataFilesReader));

    /// <summary>
    /// Set by TryReadFileHeader at the start of each file and kept for that file's rows; TryParse
    /// throws while it is still null.
    /// </summary>
    private DataHeaderWithDataFormat? _header;
    
    #region Properties
    /// <summary>
    /// Tells the base reader how many bytes to take for each row.
    /// </summary>
    protected override int RowSize => Vm600.Xmx.XmxSpectrumDataFile.RowSize;

    #endregion Properties

    #region Constructors

    public XmxSpectrumDataFilesReader(IEnumerable<IHdFileMapping> fileMappings,
        IFilesArchive filesArchive, IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation,
        IXmxSpectrumDataEntity dataEntity,
        DataEntityCacheGroup dataEntityCacheGroup,
        IEnumerable<TimeRange> timeRanges,
        bool headerOnly,
        FileArchiveStreamMode streamMode,
        params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, dataEntity, dataEntityCacheGroup, timeRanges, headerOnly, streamMode, filterConstraints)
    {
    }

    #endregion Constructors

    #region Methods

    /// <summary>
    /// Returns false with dataItem null when the row or its value block cannot be decoded, and only
    /// a row parse failure is logged. The item takes the start speed as its speed, and its sampling
    /// settings come from pointCountPerRotation and the start sampling frequency.
    /// </summary>
    protected override bool TryParse(DateTime timestamp, byte[] rowBytesWithoutTimestamp, int fileIndex, out ILantariaDataItem? dataItem)
    {
        if (_header == null) throw new InvalidOperationException("File header has not been read.");
        
        if (!Vm600.Xmx.XmxSpectrumDataFile.TryParseRow(rowBytesWithoutTimestamp, out var sourceWaveformSize, out var hasSpeed, out var speed, out var endSpeedValue, out var dataFlags, out var startDeltaTime, out var endDeltaTime, out var startSamplingFrequency, out var endSamplingFrequency, out var startDcValue, out var endDcValue, out var startCmvValue, out var endCmvValue, out var pointCountPerRotation, out var hasPhase, out var variableSizeDataPosition))
        {
            LogRowParseError(_logger, timestamp, fileIndex);
            dataItem = null;
            
            return false;
        }

        // The phase flag chooses the overload: polar values for phase data, plain floats
        // otherwise.
        if (hasPhase)
        {
            if (!HeaderOnly)
            {
                if (!Vm600.Xmx.XmxSpectrumDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), variableSizeDataPosition, _header.DataFormat, _header.ScaleRange.Min, _header.ScaleRange.Max, out LantariaPolarValue[]? polarValues))
                {
                    dataItem = null;
                    return false;
                }
                
                // Check for empty or invalid data chunk son the file
                if (polarValues == null)
                {
                    dataItem = null;
                    return false;
                }
                else
                {
                    dataItem = new XmxSpectrumDataItem(DataEntity, timestamp, polarValues, sourceWaveformSize, 
                        XmxSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency), hasSpeed, speed, endSpeedValue,
                        startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, dataFlags,
                        pointCountPerRotation, false);
                }
            }
            else
            {
                // In header-only mode the value stream is not read. The item is built from entity,
                // timestamp and the header-only flag, so none of the parsed row fields are passed
                // on.
                dataItem = new XmxSpectrumDataItem(DataEntity, timestamp, HeaderOnly);
            }
        }
        else
        {
            if (!HeaderOnly)
            {
                if (!Vm600.Xmx.XmxSpectrumDataFile.TryParseVariableSizeDataRow(GetVariableSizeDataBinaryReader(fileIndex), variableSizeDataPosition, _header.DataFormat, _header.ScaleRange.Min, _header.ScaleRange.Max, out float[]? floatValues))
                {
                    dataItem = null;
                    
                    return false;
                }
                
                // Check for empty or invalid data chunk on the file
                if (floatValues == null)
                {
                    dataItem = null;
                    
                    return false;
                }
                else
                {
                    dataItem = new XmxSpectrumDataItem(DataEntity, timestamp, floatValues, sourceWaveformSize,
                        XmxSamplingSettings.GetSamplingSettings(pointCountPerRotation, startSamplingFrequency), hasSpeed, speed, endSpeedValue,
                        startDeltaTime, endDeltaTime, startSamplingFrequency, endSamplingFrequency, startDcValue, endDcValue, startCmvValue, endCmvValue, dataFlags,
                        pointCountPerRotation, false);
                }
            }
            else
            {
                // As above, the header-only item receives none of the parsed row fields.
                dataItem = new XmxSpectrumDataItem(DataEntity, timestamp, HeaderOnly);
            }
        }
        
        return true;
    }

    /// <summary>
    /// Hands back the mean of start and end speed, or NaN with NoValue or ParseError.
    /// </summary>
    protected override ParseBlockValueResult TryParseSpeedValue(byte[] rowBytesWithoutTimestamp, out float speed)
    {
        return Vm600.Xmx.XmxSpectrumDataFile.TryParseRowSpeed(rowBytesWithoutTimestamp, out speed);
    }

    /// <summary>
    /// Reads the header only when positioned at the start of a file; further on in the file, the
    /// header already read is kept. A header that cannot be read makes the whole file be skipped.
    /// </summary>
    protected override bool TryReadFileHeader()
    {
        // Read file header if at beginning of file
        if (IsBeginningOfFile())
        {
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _header))
            {
                _logger.Error($"{nameof(TryReadFileHeader)} - Error: Header invalid. Skipping {ReaderName} file.");
                
                return false;
            }

            // Moves past the header so that the first row is read after it.
            PositionInFile += HeaderSizeInBytes;
        }
        
        return true;
    }

    #endregion Methods
}
