using ch.AlraBex.Lantaria.DataRepository.Hd;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

/// <summary>
/// Reads rows in HD scalar files between specified time ranges and from the specified data entity.
/// </summary>
internal class HydroStatorShapeWaveformHdDataCounterFilesReader : HdDataCounterFilesReader
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HydroStatorShapeWaveformHdDataCounterFilesReader));

    #region Properties

    /// <inheritdoc />
    protected override int RowSize => HydroStatorShapeWaveformDataFile.RowSize;

    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="HydroStatorShapeWaveformHdDataCounterFilesReader"/> class.
    /// </summary>
    /// <param name="fileMappings">The mapping between virtual files and real files.</param>
    /// <param name="filesArchive">The files archive in which the real files are stored on.</param>
    /// <param name="filesLock">The files lock used to exclusively access to the files.</param>
    /// <param name="fileHeaderInformation">The header file information.</param>
    /// <param name="timeRanges">The time ranges from which data will be read.</param>
    /// <param name="filterConstraints">The filters to apply while performing the read process.</param>
    public HydroStatorShapeWaveformHdDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive,
        IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges,
        params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive,
        filesLock, fileHeaderInformation, timeRanges,  filterConstraints)
    {
    }


    #endregion

    /// <summary>
    /// Read the file header from the files then update the position in the file 
    /// to indicate that the read stream has read the header.
    /// </summary>
    protected override bool TryReadFileHeader()
    {
        // The header is read only at the start of a file. Later calls leave the position where it
        // is.
        if (IsBeginningOfFile())
        {
            if (!HdDataFileHeaderInformationWithDataFormat.TryReadHeader(CurrentBinaryReader, out _))
            {
                _logger.Error("Try read file header failed, Fail to construct HdDataFilesReader:[" + ReaderName + "]");
                return false;
            }
            // The position is moved by the header size from the base class, not by the number of
            // bytes TryReadHeader actually used.
            PositionInFile += HeaderSizeInBytes;
        }
        return true;
    }
}
