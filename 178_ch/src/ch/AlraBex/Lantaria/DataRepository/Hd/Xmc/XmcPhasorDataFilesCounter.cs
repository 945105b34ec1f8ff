using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcPhasorDataFilesCounter : HdDataCounterFilesReader
    {
        protected override int RowSize => XmcPhasorDataFile.RowSize;

        public XmcPhasorDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }
    }
}
