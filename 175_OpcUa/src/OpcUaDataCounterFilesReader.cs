/*
 * Counting reader for OPC UA data files. It passes every constructor argument unchanged to
 * HdDataCounterFilesReader and overrides only the row width.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.OpcUa;

using System.Collections.Generic;

internal class OpcUaDataCounterFilesReader : HdDataCounterFilesReader
{
    /// <summary>
    /// This must match the row layout in OpcUaDataFile: 8 + 1 + 8 + 1 + 4 + 4 = 26 bytes per row,
    /// timestamp included.
    /// </summary>
    protected override int RowSize => OpcUaDataFile.RowSize;

    public OpcUaDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings,
                         IFilesArchive filesArchive,
                         IFilesLock filesLock,
                         IFileHeaderInformation fileHeaderInformation,
                         IEnumerable<TimeRange> timeRanges,
                         params IDataFilterConstraint[] filterConstraints)
             : base(fileMappings: fileMappings,
                   filesArchive: filesArchive,
                   filesLock: filesLock,
                   fileHeaderInformation: fileHeaderInformation,
                   timeRanges: timeRanges,
                   filterConstraints: filterConstraints)
    { }
}
