using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2 {

    internal class Mpc4g2VectorDataFilesCounter : HdDataCounterFilesReader {

        protected override int RowSize => Mpc4g2VectorDataRow.RowSize;

        public Mpc4g2VectorDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings,
                                             IFilesArchive filesArchive,
                                             IFilesLock filesLock,
                                             IFileHeaderInformation fileHeaderInformation,
                                             IEnumerable<TimeRange> timeRanges,
                                             params IDataFilterConstraint[] filterConstraints)
               : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) {
        }
    }
}
