/*
 * Writes system event items into the shared event file layout. The base HdEventsFilesWriter calls
 * SerializeMetaData for the fixed part and TrySerializeVariableSizeData for the texts. Each call
 * casts the item to ILantariaSystemGeneratedEventItem and holds the files lock in read mode while
 * serializing. The variable-size block's offset is handed to SerializeMetaData and stored in the
 * row.
 */
using System;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;

// ReSharper disable once CheckNamespace
sealed class HdSystemEventsFilesWriter : HdEventsFilesWriter
{
  protected override int RowSize
  {
    get
    {
      return HdSystemEventsFileRow.RowSize;
    }
  }


  public HdSystemEventsFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdEventsFilesMapping filesMapping, IHdEventsFileOptions eventsFileOptions, FileNamesGetter fileNamesGetter, EventEntityCacheGroup eventEntityCacheGroup) : base(filesArchive, filesLock, filesMapping, eventsFileOptions, fileNamesGetter, eventEntityCacheGroup)
  {
  }

  
  /// <summary>
  /// A missing acknowledgment is stored as DateTime.MinValue, which the reader treats as no
  /// acknowledgment.
  /// </summary>
  protected override void SerializeMetaData(BinaryWriter binaryWriter, ILantariaEventItem eventItem, long variableSizeDataFilePosition)
  {
    try
    {
      FilesLock.EnterReadLock();

      // Throws InvalidCastException if the item is not a system-generated event.
      var systemGeneratedEventItem = (ILantariaSystemGeneratedEventItem)eventItem;

      HdSystemEventsFileRowWriter.Serialize(binaryWriter, systemGeneratedEventItem.TimeStamp, systemGeneratedEventItem.LastUpdate, systemGeneratedEventItem.EntityIdentifier.ConfigurationNodeId, systemGeneratedEventItem.EntityIdentifier.DefinitionId, systemGeneratedEventItem.Acknowledgment?.TimeStamp ?? DateTime.MinValue, variableSizeDataFilePosition);
    }
    finally
    {
      FilesLock.ExitReadLock();
    }
  }

  /// <summary>
  /// Parameters are joined with a separator from the string table. A null Parameters passes null,
  /// so only the other texts decide whether a block is written.
  /// </summary>
  protected override bool TrySerializeVariableSizeData(BinaryWriter binaryWriter, ILantariaEventItem eventItem, out int sizeOfWrittenVariableSizeData)
  {
    try
    {
      FilesLock.EnterReadLock();

      var userEventItem = (ILantariaSystemGeneratedEventItem)eventItem;

      return HdSystemEventsFileRowWriter.TrySerializeVariableSizeData(binaryWriter, userEventItem.Acknowledgment?.User, userEventItem.Acknowledgment?.Comment, userEventItem.Comment, userEventItem.Parameters != null ? string.Join(global::StringTable.Get(56968), userEventItem.Parameters) : null, out sizeOfWrittenVariableSizeData);
    }
    finally
    {
      FilesLock.ExitReadLock();
    }
  }
}
