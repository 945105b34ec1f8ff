/*
 * Supplies the generic builder with factories for scalar data readers and scalar counter readers,
 * so it can create them without knowing the concrete types.
 */
using ch.AlraBex.Lantaria.Configuration.Cm;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
  internal class CmScalarDataFilesReaderBuilder : HdDataFilesReaderBuilder<CmScalarDataEntity>
  {
    #region Properties

    /// <summary>
    /// The scalar reader has no headerOnly parameter, so the flag handed to this delegate does not
    /// reach it.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
    {
      return new CmScalarDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, streamMode, filterConstraints);
    };


    /// <summary>
    /// Counting is done by a separate counter reader type built from the same mappings, archive,
    /// lock, header info, ranges and filters.
    /// </summary>
    protected override DataFileCounterConstructor CounterConstructor { get; } = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
    {
      return new CmScalarDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);
    };

    #endregion
  }
}
