/*
 * Registers the filtered-orbit reader and counter types with the generic builder for
 * Mpc4g2FilteredOrbitDataEntity. The base builder calls the two factory delegates: one to build
 * full readers and one to build readers that only count rows.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
  internal class Mpc4g2FilteredOrbitDataFilesReaderBuilder : HdDataFilesReaderBuilder<ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2FilteredOrbitDataEntity>
  {
    protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
    {
      // The headerOnly flag is passed on to this reader, together with the stream mode and the
      // filter constraints.
      return new Mpc4g2FilteredOrbitHdFileReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);
    };
    protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
    {
      return new Mpc4g2FilteredOrbitHdFileCounterReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
    };
  }
}
