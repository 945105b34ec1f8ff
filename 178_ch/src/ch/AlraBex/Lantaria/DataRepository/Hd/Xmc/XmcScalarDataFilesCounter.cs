/*
 * Counts rows in scalar data files through HdDataCounterFilesReader, supplying only the scalar row
 * size so the base can step through the rows.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcScalarDataFilesCounter : HdDataCounterFilesReader
    {
        protected override int RowSize => XmcScalarDataFile.RowSize;

        public XmcScalarDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints) : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }
    }
}
