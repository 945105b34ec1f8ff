/*
 * Base for readers of static data entities that forwards construction to HdDataFilesReader and
 * exposes float lookup through IStaticDataFilesReader. The explicit interface member forwards to a
 * protected virtual method, which throws NotSupportedException unless a subclass overrides it.
 */
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
  public abstract class HdStaticDataFilesReader<TDataEntity> : HdDataFilesReader<TDataEntity>, IStaticDataFilesReader
    where TDataEntity : class, Lantaria.Common.Configuration.DataEntities.IStaticDataEntity
  {
    protected HdStaticDataFilesReader (IEnumerable<IHdFileMapping> fileMappings, IFilesArchive filesArchive, IFilesLock filesLock, IFileHeaderInformation fileHeaderInformation, TDataEntity dataEntity,
      Lantaria.Common.Configuration.Cache.DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Range.TimeRange> timeRanges, FileArchiveStreamMode streamMode,
      params Lantaria.Common.Configuration.Filters.Data.IDataFilterConstraint[] filterConstraints) :
      base (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, dataEntity, dataEntityCacheGroup, streamMode, filterConstraints)
    {
    }

    /// <summary>
    /// As an explicit implementation, this method is reachable only through an
    /// IStaticDataFilesReader reference, and a subclass override of the protected method takes
    /// effect here.
    /// </summary>
    bool IStaticDataFilesReader.TryGetFloatValue (DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
    {
      return TryGetFloatValue (dimensionIdentifier, timestamp, rowBytesWithoutTimestamp, out value);
    }

    protected virtual bool TryGetFloatValue (DimensionIdentifier dimensionIdentifier, DateTime timestamp, byte[] rowBytesWithoutTimestamp, out float value)
    {
      // The exception message includes the dimension identifier and the runtime type name of the
      // reader.
      throw new NotSupportedException ($"The {dimensionIdentifier} method is not supported for {GetType ().Name}.");
    }
  }
}
