namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Range;

    using System.Collections.Generic;

    /// <summary>Hd Hydro Pole data file counter</summary>
    internal class HydroPoleDataFileCounter : HdDataCounterFilesReader
    {
        /// <inheritdoc />
        protected override int RowSize => HydroPoleDataFile.RowSize;

        /// <summary>
        ///     Initializes a new instance of the <see cref="HydroPoleDataFileCounter" /> class for counting with a
        ///     specific filter.
        /// </summary>
        /// <param name="fileMappings">The sorted list of file mappings.</param>
        /// <param name="filesArchive">The file archive.</param>
        /// <param name="filesLock">The file lock.</param>
        /// <param name="fileHeaderInternalInformation">The file header internal information.</param>
        /// <param name="timeRanges">The time ranges to read.</param>
        /// <param name="filterConstraints">The data filters constraints.</param>
        /// <exception cref="System.ArgumentNullException">
        ///     <paramref name="filesLock" />, <paramref name="fileHeaderInternalInformation" />,
        ///     <paramref name="fileMappings" />, <paramref name="timeRanges" /> or
        ///     <paramref name="filterConstraints" /> is <see langword="null" />.
        /// </exception>
        /// <exception cref="System.ArgumentException"><paramref name="filterConstraints" /> is empty.</exception>
        public HydroPoleDataFileCounter(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInternalInformation,
            IEnumerable<TimeRange> timeRanges,
            params IDataFilterConstraint[] filterConstraints)
            : base(
                fileMappings,
                filesArchive,
                filesLock,
                fileHeaderInternalInformation,
                timeRanges,
                filterConstraints)
        {
        }
    }
}
