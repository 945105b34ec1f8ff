/*
 * Writes alarm events into the events files. The base HdEventsFilesWriter runs the write and calls
 * SerializeMetaData for the fixed-size row and TrySerializeVariableSizeData for the optional text
 * record. It passes the record's position into the row. Both overrides cast the item to
 * ILantariaAlarmEventItem, hold FilesLock's read lock while writing, and hand off to
 * HdAlarmEventsFileRowWriter.
 */
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class HdAlarmEventsFileWriter : HdEventsFilesWriter
{
    /// <summary>
    /// The 66-byte alarm row width, shared with the parser.
    /// </summary>
    protected override int RowSize => HdAlarmEventsFileV2Reader.RowSize;
    /// <summary>
    /// All dependencies go straight to the base writer; this class keeps no state of its own.
    /// </summary>
    public HdAlarmEventsFileWriter(IFilesArchive           filesArchive,
                                   IFilesLock              filesLock,
                                   IHdEventsFilesMapping   filesMapping,
                                   IHdEventsFileOptions    eventsFileOptions,
                                   FileNamesGetter         fileNamesGetter,
                                   EventEntityCacheGroup   eventEntityCacheGroup)
        : base(filesArchive,
               filesLock,
               filesMapping,
               eventsFileOptions,
               fileNamesGetter,
               eventEntityCacheGroup)
    {
    }

    /// <summary>
    /// Holds the read lock while writing the row; the cast needs an ILantariaAlarmEventItem, and any
    /// other item type throws.
    /// </summary>
    protected override void SerializeMetaData(BinaryWriter binaryWriter, ILantariaEventItem eventItem, long variableSizeDataFilePosition)
    {
        // The lock is released in finally, so a failed cast or write still frees it.
        try
        {
            FilesLock.EnterReadLock();
            var alarmEventItem = (ILantariaAlarmEventItem)eventItem;
            // A missing acknowledgment is written as a default DateTime, which the parser reads
            // back as "not acknowledged".
            HdAlarmEventsFileRowWriter.Serialize(binaryWriter,
                                                 alarmEventItem.TimeStamp,
                                                 alarmEventItem.LastUpdate,
                                                 alarmEventItem.EntityIdentifier.ConfigurationNodeId,
                                                 alarmEventItem.EntityIdentifier.DefinitionId,
                                                 alarmEventItem.SeverityFrom,
                                                 alarmEventItem.SeverityTo,
                                                 alarmEventItem.Acknowledgment?.TimeStamp ?? default,
                                                 variableSizeDataFilePosition);
        }
        finally
        {
            FilesLock.ExitReadLock();
        }
    }

    /// <summary>
    /// Returns false with a size of 0 when every trimmed string is empty; in that case nothing is
    /// written to the variable-size stream.
    /// </summary>
    protected override bool TrySerializeVariableSizeData(BinaryWriter binaryWriter, ILantariaEventItem eventItem, out int sizeOfWrittenVariableSizeData)
    {
        try
        {
            FilesLock.EnterReadLock();
            var alarmEventItem = (ILantariaAlarmEventItem)eventItem;
            // Parameters are joined with "|", the separator the parser splits on. For example,
            // ["x", "y"] becomes "x|y". A null list is passed as null.
            return
                HdAlarmEventsFileRowWriter.TrySerializeVariableSizeData(binaryWriter,
                                                                        alarmEventItem.Acknowledgment?.User,
                                                                        alarmEventItem.Acknowledgment?.Comment,
                                                                        alarmEventItem.Comment,
                                                                        alarmEventItem.Parameters != null ? string.Join("|", alarmEventItem.Parameters) : null,
                                                                        out sizeOfWrittenVariableSizeData);
        }
        finally
        {
            FilesLock.ExitReadLock();
        }
    }
}
