/*
 * Writes user event items into the shared event file layout. The base writer calls
 * SerializeMetaData for the fixed part, including level and acknowledgeable flag, and
 * TrySerializeVariableSizeData for the comment, acknowledgment texts, user name and message. Both
 * casts require an ILantariaUserGeneratedEventItem. Both hold the files lock in read mode while
 * serializing.
 */
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;
// ReSharper disable once CheckNamespace
sealed class HdUserEventsFilesWriter : HdEventsFilesWriter
{
  protected override int RowSize
  {
    get
    {
      return HdUserEventsFileRow.RowSize;
    }
  }


  public HdUserEventsFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdEventsFilesMapping filesMapping, IHdEventsFileOptions eventsFileOptions, FileNamesGetter fileNamesGetter, EventEntityCacheGroup eventEntityCacheGroup) : base(filesArchive, filesLock, filesMapping, eventsFileOptions, fileNamesGetter, eventEntityCacheGroup)
  {
  }


  protected override void SerializeMetaData(BinaryWriter binaryWriter, ILantariaEventItem eventItem, long positionInVariableSizeDataStream)
  {
    try
    {
      FilesLock.EnterReadLock();

      var userEventItem = (ILantariaUserGeneratedEventItem)eventItem;

      // A missing acknowledgment is stored as default(DateTime), which the reader treats as no
      // acknowledgment.
      HdUserEventsFileRowWriter.Serialize(binaryWriter, userEventItem.TimeStamp, userEventItem.LastUpdate, userEventItem.EntityIdentifier.ConfigurationNodeId, userEventItem.EntityIdentifier.DefinitionId, userEventItem.Level, userEventItem.IsAcknowledgeable, userEventItem.Acknowledgment?.TimeStamp ?? default, positionInVariableSizeDataStream);
    }
    finally
    {
      FilesLock.ExitReadLock();
    }
  }

  protected override bool TrySerializeVariableSizeData(BinaryWriter binaryWriter, ILantariaEventItem eventItem, out int sizeOfWrittenVariableSizeData)
  {
    try
    {
      FilesLock.EnterReadLock();

      var userEventItem = (ILantariaUserGeneratedEventItem)eventItem;

      // When every text is empty, no block is written and false is returned.
      return HdUserEventsFileRowWriter.TrySerializeVariableSizeData(binaryWriter, userEventItem.Acknowledgment?.User, userEventItem.Acknowledgment?.Comment, userEventItem.Comment, userEventItem.User, userEventItem.Message, out sizeOfWrittenVariableSizeData);
    }
    finally
    {
      FilesLock.ExitReadLock();
    }
  }
}
