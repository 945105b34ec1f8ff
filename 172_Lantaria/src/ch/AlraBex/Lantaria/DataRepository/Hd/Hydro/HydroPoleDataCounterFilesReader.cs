/*
 * Counts rows in hydro pole data files by reusing the shared HdDataCounterFilesReader with the
 * pole row width. That width is the static row width plus 12 bytes for amplitude, angle and pole
 * number.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    internal class HydroPoleDataCounterFilesReader : HdDataCounterFilesReader
    {
        protected override int RowSize => DataRepository.Hd.Hydro.HydroPoleDataFile.RowSize;

        public HydroPoleDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
          : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }
    }
}
