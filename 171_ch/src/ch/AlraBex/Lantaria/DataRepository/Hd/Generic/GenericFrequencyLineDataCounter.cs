/*
 * Counts generic frequency line rows by giving the counting base reader the row size that
 * GenericFrequencyLineDataFileContent defines.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <summary>
    /// A counter for <see cref="GenericFrequencyLineDataFileContent"/>.
    /// </summary>
    internal class GenericFrequencyLineDataCounter : HdDataCounterFilesReader
    {
        /// <inheritdoc />
        protected override int RowSize => GenericFrequencyLineDataFileContent.RowSize;

        /// <summary>
        /// All file access, time-range and filter handling is left to the base counter; only
        /// RowSize differs.
        /// </summary>
        public GenericFrequencyLineDataCounter(IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }
    }
}
