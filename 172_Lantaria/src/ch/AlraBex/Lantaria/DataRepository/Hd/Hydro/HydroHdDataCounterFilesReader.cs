using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

/// <summary>
/// Reads rows in HD hydro scalar files between specified time ranges and from the specified data entity.
/// </summary>
internal class HydroHdDataCounterFilesReader : HdDataCounterFilesReader
{
    #region Properties

    /// <inheritdoc />
    protected override int RowSize => HydroScalarDataFile.RowSize;

    #endregion

    #region Constructors
    /// <summary>
    /// Initializes a new instance of the <see cref="HydroHdDataCounterFilesReader"/> class.
    /// </summary>
    /// <param name="fileMappings">The mapping between virtual files and real files.</param>
    /// <param name="filesArchive">The files archive in which the real files are stored on.</param>
    /// <param name="filesLock">The files lock used to exclusively access to the files.</param>
    /// <param name="fileHeaderInformation">The header file information.</param>
    /// <param name="timeRanges">The time ranges from which data will be read.</param>
    /// <param name="filterConstraints">The filters to apply while performing the read process.</param>
    public HydroHdDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive,
        IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges,
        params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }


    #endregion
}
