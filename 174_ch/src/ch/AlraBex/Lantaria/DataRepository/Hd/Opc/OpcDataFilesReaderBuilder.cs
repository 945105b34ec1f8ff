/*
 * Gives the generic HD reader builder its OPC-specific factories. ReaderConstructor creates an
 * OpcDataFilesReader for entity reads, and CounterConstructor creates an OpcDataCounterFilesReader
 * for counting. The counter reader adds only the OPC row size to its base, so both readers step
 * through the files with the same row length as the writer.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Opc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Opc
{
    internal class OpcDataFilesReaderBuilder : HdDataFilesReaderBuilder<OpcDataEntity>
    {
#pragma warning disable 672
        /// <summary>
        /// Created once per builder instance; the base class calls it with the mappings, archive,
        /// lock, entity and filters for each read.
        /// </summary>
        protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
#pragma warning restore 672
        {
            return new OpcDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
        };

#pragma warning disable 672
        protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
#pragma warning restore 672
        {
            return new OpcDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
        };
    }

    /// <summary>
    /// Unlike the entity reader, it takes no entity, cache group or stream mode; it only needs the
    /// row size to move through the rows.
    /// </summary>
    internal class OpcDataCounterFilesReader : HdDataCounterFilesReader
    {
        protected override int RowSize
        {
            get
            {
                return OpcDataFile.RowSize;
            }
        }

        public OpcDataCounterFilesReader(IEnumerable<IHdFileMapping> fileMappings,
            IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation,
            IEnumerable<TimeRange> timeRanges, params IDataFilterConstraint[] filterConstraints)
            : base(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints)
        {
        }
    }
}
