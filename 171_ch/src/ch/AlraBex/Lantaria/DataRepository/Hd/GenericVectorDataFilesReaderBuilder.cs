/*
 * Gives HdDataFilesReaderBuilder its factories for vector files. Readers are
 * GenericVectorDataFilesReader instances and counters are GenericDynamicDataFileCounter instances,
 * each built from the arguments the builder passes in.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

/// <summary>
/// Reader builder to handle <see cref="GenericVectorDataFilesReader"/> and <see cref="GenericDynamicDataFileCounter"/>
/// </summary>
internal class GenericVectorDataFilesReaderBuilder : HdDataFilesReaderBuilder<GenericVectorDataEntity>
{
    /// <inheritdoc />
    protected override DataFileReaderConstructor ReaderConstructor { get; } =
        (
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            entity,
            entityCache,
            timeRanges,
            headerOnly,
            streamMode,
            filterConstraints
        ) =>
        {
            // headerOnly is accepted but not forwarded; the other arguments are passed on in the
            // same order.
            return new GenericVectorDataFilesReader(
                fileMappings,
                filesArchive,
                filesLock,
                fileHeaderInformation,
                entity,
                entityCache,
                timeRanges,
                streamMode,
                filterConstraints
            );
        };

    /// <inheritdoc />
    protected override DataFileCounterConstructor CounterConstructor { get; } =
        (
            fileMappings,
            filesArchive,
            filesLock,
            fileHeaderInformation,
            timeRanges,
            filterConstraints
        ) =>
        {
            // This counter uses the 26-byte vector row size.
            return new GenericDynamicDataFileCounter(
                fileMappings,
                filesArchive,
                filesLock,
                fileHeaderInformation,
                timeRanges,
                filterConstraints
            );
        };
}
