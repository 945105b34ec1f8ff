/*
 * Serializes user-generated events for HdEventsFilesWriter: each event yields a fixed-size
 * metadata row plus a variable-size record of its text fields. The metadata row stores the
 * position of that record, passed in as variableSizeDataFilePosition. Both overrides hold the
 * files lock's read lock while they read the event and write, and release it in a finally block
 * even if the cast or a write throws.
 */
using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

/// <summary>
/// Writes user-generated event rows. Callers must pass ILantariaUserGeneratedEventItem instances,
/// because the casts throw otherwise.
/// </summary>
internal class HdUserEventsFilesWriter : HdEventsFilesWriter
{
    #region Constructors

    public HdUserEventsFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdEventsFilesMapping filesMapping, IHdEventsFileOptions eventsFileOptions,
        HdEventsFilesWriter.FileNamesGetter fileNamesGetter, EventEntityCacheGroup eventEntityCacheGroup)
        : base(filesArchive, filesLock, filesMapping, eventsFileOptions, fileNamesGetter, eventEntityCacheGroup)
    {
    }

    #endregion

    #region Private methods

    /// <summary>
    /// Fixed row length of the user events format, which differs from the generic events row size.
    /// </summary>
    protected override int RowSize => HdUserEventsFileRow.RowSize;

    /// <summary>
    /// Writes timestamp, last update, node and definition ids, level and acknowledgeable flag, then
    /// the acknowledgment time, and finally the record position.
    /// </summary>
    protected override void SerializeMetaData(BinaryWriter binaryWriter, ILantariaEventItem eventItem, long variableSizeDataFilePosition)
    {
        try
        {
            FilesLock.EnterReadLock();

            var userEventItem = (ILantariaUserGeneratedEventItem)eventItem;
            var eventTimeStamp = userEventItem.TimeStamp;
            var eventEntity = userEventItem.EntityIdentifier;
            var lastUpdateTime = userEventItem.LastUpdate;

            //Serialize the present instance information
            HdUserEventsFileRowWriter.Serialize(binaryWriter, eventTimeStamp, lastUpdateTime, eventEntity.ConfigurationNodeId, eventEntity.DefinitionId,
                userEventItem.Level, userEventItem.IsAcknowledgeable, userEventItem.Acknowledgment?.TimeStamp ?? DateTime.MinValue, variableSizeDataFilePosition);
        }
        finally
        {
            FilesLock.ExitReadLock();
        }
    }

    /// <summary>
    /// Returns whatever the row writer reports; on success sizeOfWrittenVariableSizeData holds the
    /// bytes written for the record.
    /// </summary>
    protected override bool TrySerializeVariableSizeData(BinaryWriter binaryWriter, ILantariaEventItem eventItem, out int sizeOfWrittenVariableSizeData)
    {
        try
        {
            FilesLock.EnterReadLock();

            // Cast to user event
            var userEventItem = (ILantariaUserGeneratedEventItem)eventItem;

            //Serialize the present instance information
            return HdUserEventsFileRowWriter.TrySerializeVariableSizeData(binaryWriter, userEventItem.Acknowledgment?.User, userEventItem.Acknowledgment?.Comment, 
                userEventItem.Comment, userEventItem.User, userEventItem.Message, out sizeOfWrittenVariableSizeData);
        }
        finally
        {
            FilesLock.ExitReadLock();
        }
    }

    #endregion
}
