/*
 * Counts stored rows of stator-shape waveform files by passing every argument to the shared
 * counting reader and supplying only this format's fixed row size.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

internal class HydroStatorShapeWaveformDataFileCounter(
    IEnumerable<IHdFileMapping> fileMappings,
    IFilesArchive filesArchive,
    IFilesLock filesLock,
    IFileHeaderInformation fileHeaderInformation,
    IEnumerable<TimeRange> timeRanges,
    params IDataFilterConstraint[] filterConstraints
) : HdDataCounterFilesReader( fileMappings,
    filesArchive,
    filesLock,
    fileHeaderInformation,
    timeRanges,
    filterConstraints )
{
    /// <summary>
    /// Must equal the size the row writer produces, or the row counts and row boundaries would be
    /// wrong.
    /// </summary>
    protected override int RowSize => HydroStatorShapeWaveformDataFile.RowSize;
}
