/*
 * Supplies the phasor row size to the generic counting reader, which does all the counting work;
 * the constructor only forwards its arguments.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2 {

    /// <summary>
    /// Counter class for MPC4 phasor data files.
    /// It avoids opening and parsing the files and only counts them.
    /// </summary>
    internal class Mpc4g2PhasorDataFilesCounter : HdDataCounterFilesReader {

        /// <summary>
        /// Must equal the size written by Mpc4g2PhasorDataFileRowWriter.Serialize, which returns
        /// this same constant.
        /// </summary>
        protected override int RowSize => Mpc4g2PhasorDataRow.RowSize;

        #region Constructors

        public Mpc4g2PhasorDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings,
                                             IFilesArchive filesArchive,
                                             IFilesLock filesLock,
                                             IFileHeaderInformation fileHeaderInformation,
                                             IEnumerable<TimeRange> timeRanges,
                                             params IDataFilterConstraint[] filterConstraints)
               : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) {
        }

        #endregion Constructors
    }
}
