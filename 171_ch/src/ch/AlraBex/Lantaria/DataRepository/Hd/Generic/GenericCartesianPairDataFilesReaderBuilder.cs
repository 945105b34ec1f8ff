/*
 * Tells the HD reader builder how to create Cartesian pair readers. ReaderConstructor returns a
 * GenericCartesianPairDataFilesReader for reading items. CounterConstructor returns a
 * GenericCartesianPairDataCounterFilesReader for counting rows.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

/// <summary>
/// HdDataFilesReaderBuilder type :<see cref="GenericCartesianPairDataEntity"/>
/// </summary>
internal class GenericCartesianPairDataFilesReaderBuilder : HdDataFilesReaderBuilder<GenericCartesianPairDataEntity>
{
    /// <inheritdoc />
    protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock,
        fileHeaderInformation, entity, entityCache, timeRanges,
        headerOnly, streamMode, filterConstraints) =>
    {
        // Arguments pass in the order the reader constructor expects; headerOnly has no matching
        // parameter there and is not passed.
        return new GenericCartesianPairDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation,
            entity, entityCache, timeRanges, streamMode,
            filterConstraints);
    };

    /// <inheritdoc />
    protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock,
        fileHeaderInformation, timeRanges,
        filterConstraints) =>
    {
        // The counter takes no entity or cache, only mappings, archive, lock, header information,
        // time ranges and filters.
        return new GenericCartesianPairDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation,
            timeRanges, filterConstraints);
    };
}
