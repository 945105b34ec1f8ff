/*
 * Sets up HdEventReader for standard events files. Each file version maps to a factory that builds
 * HdEventsFileV2Parser for reading and HdEventsFileV2Counter for counting. Only
 * HdEventsFileV2Reader.FileVersion is registered in either table.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

/// <summary>
/// Encapsulates an <see cref="IHdEventsFileReader"/>'s functionality for a <see cref="ILantariaEventEntity"/> with a specific definition GUID.
/// </summary>
internal class HdEventsReader : HdEventReader
{
    /// <summary>
    /// The lambda reorders its arguments to fit the HdEventsFileV2Parser constructor, which takes
    /// filesArchive and timeRanges before eventsToRetrieve.
    /// </summary>
    static readonly ReaderConstructorByFileVersion _builderConstructorByFileVersion = new ReaderConstructorByFileVersion
    {
        {
            HdEventsFileV2Reader.FileVersion,
            (fileMappings, filesLock, eventsToRetrieve, eventEntityCacheGroup, filesArchive, timeRanges, filterConstraints) =>
                new HdEventsFileV2Parser(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, eventEntityCacheGroup, filterConstraints)
        }
    };

    /// <summary>
    /// The counter factory takes no entity cache group, unlike the reader factory above.
    /// </summary>
    static readonly CounterConstructorByFileVersion _counterBuilderConstructorByFileVersion = new CounterConstructorByFileVersion
    {
        {
            HdEventsFileV2Reader.FileVersion,
            (fileMappings, filesLock, eventsToRetrieve, filesArchive, timeRanges, filterConstraints) =>
                new HdEventsFileV2Counter(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, filterConstraints)
        }
    };

    /// <summary>
    /// The base class looks up constructors by file version through these two properties.
    /// </summary>
    protected override ReaderConstructorByFileVersion ReaderConstructorByFileVersion => _builderConstructorByFileVersion;
    protected override CounterConstructorByFileVersion CounterConstructorByFileVersion => _counterBuilderConstructorByFileVersion;
}
