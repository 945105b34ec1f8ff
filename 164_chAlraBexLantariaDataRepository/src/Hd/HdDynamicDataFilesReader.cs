/*
 * Base for readers of dynamic data entities: it passes all file, archive, lock, filter and
 * time-range arguments through to HdDataFilesReader and adds only a header-only flag and a fixed
 * prioritization value.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  public abstract class HdDynamicDataFilesReader<TDataEntity> : HdDataFilesReader<TDataEntity>
    where TDataEntity : class, Lantaria.Common.Configuration.DataEntities.IDynamicDataEntity
  {
    /// <summary>
    /// Set once from the constructor argument and readable only by subclasses.
    /// </summary>
    protected bool HeaderOnly { get; private set; }

    /// <summary>
    /// The base constructor takes timeRanges before dataEntity, so the arguments are reordered
    /// here.
    /// </summary>
    protected HdDynamicDataFilesReader (IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, TDataEntity dataEntity,
      Lantaria.Common.Configuration.Cache.DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, bool headerOnly, FileArchiveStreamMode streamMode,
      params Lantaria.Common.Configuration.Filters.Data.IDataFilterConstraint[] filterConstraints) : base (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, dataEntity,
      dataEntityCacheGroup, streamMode, filterConstraints)
    {
      HeaderOnly = headerOnly;
    }

    /// <summary>
    /// Parsing always succeeds with value 0, so every row gets the same prioritization whatever its
    /// bytes.
    /// </summary>
    protected override bool TryParsePrioritizationValue (byte[] rowBytesWithoutTimestamp, out float value)
    {
      value = 0;
      return true;
    }
  }

}
