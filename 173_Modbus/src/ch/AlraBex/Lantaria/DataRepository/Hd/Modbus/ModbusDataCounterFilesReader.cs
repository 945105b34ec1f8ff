using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Modbus;

/// <summary>
/// Modbus data file counter reader.
/// </summary>
internal class ModbusDataCounterFilesReader : HdDataCounterFilesReader
{
    #region Protected Properties

    /// <summary>
    /// The counter uses this to step through rows, so it must match the row length the writer
    /// produces.
    /// </summary>
    protected
        override
        int RowSize { get; } = ModbusDataFile.RowSize;

    #endregion Protected Properties

    #region Public Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ModbusDataCounterFilesReader"/> class.
    /// </summary>
    /// <param name="fileMappings">The file mappings.</param>
    /// <param name="fileHeaderInformation">File header information.</param>
    /// <param name="filesArchive">Archive manager.</param>
    /// <param name="filesLock">File lock manager.</param>
    /// <param name="timeRanges">The time ranges.</param>
    /// <param name="filterConstraints">Filter constraints to apply.</param>
    public
        ModbusDataCounterFilesReader( IEnumerable<IHdFileMapping> fileMappings,
                 IFilesArchive filesArchive,
                 IFilesLock filesLock,
                 IFileHeaderInformation fileHeaderInformation,
                 IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges,
                 params ch.AlraBex.Lantaria.Common.Configuration.Filters.Data.IDataFilterConstraint[] filterConstraints )
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    {
    }

    #endregion Public Constructors
}
