/*
 * Connects frequency-line entities to their reader and counter types through the generic builder's
 * two factory delegates. The base builder calls ReaderConstructor for full reads and
 * CounterConstructor when only a row count is needed.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
  internal class Mpc4g2FrequencyLineDataFilesReaderBuilder : HdDataFilesReaderBuilder<IMpc4g2FrequencyLineDataEntity>
  {
    protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
    {
      // headerOnly is received but not passed on, because this reader's constructor takes no such
      // parameter.
      return new Mpc4g2FrequencyLineDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
    };
    protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
    {
      // The counter gets no entity or cache, because it only needs the file mappings, the ranges
      // and the filters.
      return new Mpc4g2FrequencyLineDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
    };
  }
}
