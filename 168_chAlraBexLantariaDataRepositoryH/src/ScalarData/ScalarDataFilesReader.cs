using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.ScalarData;

/// <summary>
/// Represents a collection of <see cref="IHdFileMapping"/> from a specific type on files.
/// </summary>
internal class ScalarDataFilesCounter : HdDataCounterFilesReader
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ScalarDataFilesCounter"/> class.
    /// </summary>
    /// <param name="fileMappings">An enumeration of <see cref="HdFileMapping"/> corresponding to the data file to be read store on disk.</param>
    /// <param name="filesArchive">An <see cref="IFilesArchive"/> which contains the original files stored on disk.</param>
    /// <param name="filesLock">An <see cref="IFilesLock"/> which is used to handle concurrent file accessing.</param>
    /// <param name="fileHeaderInformation">An <see cref="IFileHeaderInformation"/> which describes the header of the file in terms of size and properties.</param>
    /// <param name="timeRanges">An enumeration of <see cref="TimeRange"/> to be read.</param>
    /// <param name="filterConstraints">An <see cref="IDataFilterConstraint"/> enumeration used to specify if any filter need to be used while reading the data file.</param>
    public ScalarDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
                                 IFileHeaderInformation fileHeaderInformation,
                                 IEnumerable<TimeRange> timeRanges,
                                 params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }

    #endregion

    #region Overriden Properties

    /// <inheritdoc />
    protected override int RowSize => ScalarDataFile.RowSize;

    #endregion
}
