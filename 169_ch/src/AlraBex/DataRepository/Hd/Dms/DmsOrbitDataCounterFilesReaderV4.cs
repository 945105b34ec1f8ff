/*
 * Counter reader for version 4.0 orbit data files. It inherits all header and row handling from
 * DmsOrbitDataCounterFilesReader and only fixes the row size for that version.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;

namespace AlraBex.DataRepository.Hd.Dms
{
    internal class DmsOrbitDataCounterFilesReaderV4 : DmsOrbitDataCounterFilesReader
    {
        /// <summary>
        /// Key into the file definition's VersionInfos. The row size below is looked up under this
        /// key.
        /// </summary>
        private static readonly Version _version = new(4, 0);
        /// <summary>
        /// Set when each instance is constructed, from the 4.0 entry of the orbit data file
        /// definition. It gives the byte length of one row for this file version.
        /// </summary>
        protected override int RowSize { get; } = DmsOrbitDataFileDefinition.FileDefinition.VersionInfos[_version].RowSize;

        public DmsOrbitDataCounterFilesReaderV4(
            IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive,
            IFilesLock filesLock,
            IFileHeaderInformation fileHeaderInformation,
            IEnumerable<TimeRange> timeRanges,
            params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }
    }
}
