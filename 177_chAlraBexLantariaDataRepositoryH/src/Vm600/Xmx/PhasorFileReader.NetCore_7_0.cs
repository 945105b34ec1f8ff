/*
 * Counts phasor rows across data files. All reading and counting is left to
 * HdDataCounterFilesReader, and this class supplies only the fixed row length. That length must
 * equal XmxPhasorDataFile.RowSize, or the row boundaries would drift.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    internal class PhasorFileReader : HdDataCounterFilesReader
    {
        #region Initialization

        public PhasorFileReader(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }

        protected override int RowSize => XmxPhasorDataFile.RowSize;

        #endregion
    }
}
