/*
 * Counts rows in layer rotor data files by reusing the shared HdDataCounterFilesReader. It only
 * supplies the fixed row width, so counting steps through records of the same size that the layer
 * rotor reader and writer use.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    internal class HydroLayerRotorDataCounterFilesReader : HdDataCounterFilesReader
    {
        protected override int RowSize => DataRepository.Hd.Hydro.HydroLayerRotorDataFile.RowSize;

        public HydroLayerRotorDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
          : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }
    }
}
