/*
 * Supplies the base files-reader builder with two factory delegates for scalar MPC4G2 entities.
 * One builds the data reader and the other builds the row counter. The builder itself holds no
 * state beyond these two read-only properties. Each delegate receives the file mappings, archive,
 * lock, header information, time ranges and filter constraints chosen by the base class, then
 * constructs the matching reader with them. The delegates are assigned once at construction, so
 * every reader built by one builder instance goes through the same two lambdas.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;

internal class Mpc4g2ScalarDataFilesReaderBuilder : HdDataFilesReaderBuilder<Configuration.Mpc4g2.IMpc4g2ScalarDataEntity>
{
    /// <summary>
    /// Builds an Mpc4g2ScalarDataFilesReader for one entity. The entity, its cache and the stream
    /// mode are passed through together with the file access objects.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation,
                                                                               entity, entityCache, timeRanges, headerOnly,
                                                                               streamMode, filterConstraints) =>
                                                                              {
                                                                                  return new Mpc4g2ScalarDataFilesReader(fileMappings,
                                                                                                                         filesArchive,
                                                                                                                         filesLock,
                                                                                                                         fileHeaderInformation,
                                                                                                                         entity,
                                                                                                                         entityCache,
                                                                                                                         timeRanges,
                                                                                                                         streamMode,
                                                                                                                         filterConstraints);
                                                                              };

    /// <summary>
    /// Counting does not need the entity or its cache, so this delegate takes only the file access
    /// objects, time ranges and filters.
    /// </summary>
    protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation,
                                                                                 timeRanges, filterConstraints) =>
                                                                                {
                                                                                    // Counting uses the generic
                                                                                    // Mpc4g2DataCounterFilesReader rather than a
                                                                                    // scalar-specific counter.
                                                                                    return new Mpc4g2DataCounterFilesReader(fileMappings,
                                                                                                                                  filesArchive,
                                                                                                                                  filesLock,
                                                                                                                                  fileHeaderInformation,
                                                                                                                                  timeRanges,
                                                                                                                                  filterConstraints);
                                                                                };
}
