/*
 * Connects version-1 diagnostic event files to HdEventsFilesAccess through two static tables keyed
 * by the diagnostic row file version. One table builds HdEventsFilesReader_1 to read event items,
 * and the other builds HdDiagnosticEventsFilesReader to count them. Every instance shares both
 * tables.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class HdEventsReader_1 : HdEventsFilesAccess
{
    /// <summary>
    /// The lambda reorders the arguments to fit the reader's constructor, moving filesArchive and
    /// timeRanges ahead of eventsToRetrieve; a file version that is not in this table gets no
    /// reader from here.
    /// </summary>
    private static readonly Dictionary<Version, ReaderConstructor> _builderConstructorByFileVersion = new()
    {
        {
            HdDiagnosticEventsFileRowReader.FileVersion, (fileMappings, filesLock, eventsToRetrieve, eventEntityCache, filesArchive, timeRanges, filterConstraints) =>  new HdEventsFilesReader_1(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, eventEntityCache, filterConstraints)
        }
    };

    /// <summary>
    /// The counting constructor takes no event entity cache, unlike the item reader above.
    /// </summary>
    private static readonly Dictionary<Version, CounterConstructor> _counterBuilderConstructorByFileVersion = new()
    {
        {
            HdDiagnosticEventsFileRowReader.FileVersion, (fileMappings, filesLock, eventsToRetrieve, filesArchive, timeRanges, filterConstraints) =>  new HdDiagnosticEventsFilesReader(fileMappings, filesLock, filesArchive, timeRanges, eventsToRetrieve, filterConstraints)
        }
    };

    protected override Dictionary<Version, ReaderConstructor> ReaderConstructorByFileVersion => _builderConstructorByFileVersion;

    protected override Dictionary<Version, CounterConstructor> CounterConstructorByFileVersion => _counterBuilderConstructorByFileVersion;
}
