/*
 * Counts rows in filtered-orbit data files, for the given time ranges and filter constraints. Only
 * the row size is specific to this format, and the base reader does the rest.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;


internal class HdRepositoryXmxFilteredOrbitDataCounterFileReader : HdDataCounterFilesReader
{
    /// <summary>
    /// The row holds the timestamp, the speed and its flag, the item flags, a measurement flag, and
    /// four amplitude/phase floats.
    /// </summary>
    protected override int RowSize => XmxFilteredOrbitDataFile.RowSize;

    public HdRepositoryXmxFilteredOrbitDataCounterFileReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
        IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
    { }
}
