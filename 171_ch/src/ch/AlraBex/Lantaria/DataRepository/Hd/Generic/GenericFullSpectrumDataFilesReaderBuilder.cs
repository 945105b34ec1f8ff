/*
 * Supplies the reader base class with factories that create the full spectrum readers and counters
 * for a set of file mappings.
 */
using ch.AlraBex.Lantaria.Configuration.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
  public class GenericFullSpectrumDataFilesReaderBuilder : HdDataFilesReaderBuilder<GenericFullSpectrumDataEntity>
  {
    /// <summary>
    /// Forwards every argument unchanged, including headerOnly and streamMode, to the full spectrum
    /// reader.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
    {
      return new GenericFullSpectrumDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);
    };

    /// <summary>
    /// Counters take no entity, cache or headerOnly flag, so only files, time ranges and filters
    /// are passed.
    /// </summary>
    protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
    {
      return new GenericFullSpectrumDataCounter(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
    };
  }
}
