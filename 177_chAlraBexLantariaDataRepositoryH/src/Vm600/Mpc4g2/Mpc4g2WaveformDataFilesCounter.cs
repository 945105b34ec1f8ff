/*
 * Supplies the waveform row size to the generic counting reader, which does the counting; the
 * constructor only forwards its arguments.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2 {

    /// <summary>
    /// Counter class for MPC4 waveform data files.
    /// It avoids opening and parsing the files and only counts them.
    /// </summary>
    internal class Mpc4g2WaveformDataFilesCounter : HdDataCounterFilesReader {

        /// <summary>
        /// Taken from the current version entry of the waveform file definition and looked up again
        /// on each access.
        /// </summary>
        protected override int RowSize => Mpc4g2WaveformDataFileDefinition.FileDefinition.CurrentVersionInfo.RowSize;

        #region Constructors

        public Mpc4g2WaveformDataFilesCounter(IEnumerable<IHdFileMapping> fileMappings,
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
