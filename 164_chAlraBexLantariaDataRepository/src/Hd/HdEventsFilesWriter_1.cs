/*
 * Writes version-1 diagnostic event rows as a subclass of HdEventsFilesWriter. It overrides the
 * serialization of the fixed metadata row and of the optional variable-size text. Both overrides
 * take the files read lock, cast the item to DataDiagnosticEventItem and release the lock in
 * finally. Any other item type makes the cast throw InvalidCastException.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class HdEventsFilesWriter_1 : HdEventsFilesWriter
{
    public HdEventsFilesWriter_1(IFilesArchive filesArchive, IFilesLock filesLock, IHdEventsFilesMapping filesMapping, IHdEventsFileOptions eventsFileOptions, FileNamesGetter fileNamesGetter, EventEntityCacheGroup eventEntityCacheGroup) : base(filesArchive, filesLock, filesMapping, eventsFileOptions, fileNamesGetter, eventEntityCacheGroup)
    {
    }

    /// <summary>
    /// Uses the same row size as the version-1 reader, so written rows line up with what that
    /// reader expects.
    /// </summary>
    protected override int RowSize => HdDiagnosticEventsFileRowReader.RowSize;

    protected override void SerializeMetaData(BinaryWriter binaryWriter, ILantariaEventItem eventItem, long variableSizeDataFilePosition)
    {
        try
        {
            FilesLock.EnterReadLock();
            DataDiagnosticEventItem dataDiagnosticEventItem = (DataDiagnosticEventItem)eventItem;
            // An event without acknowledgment is written with DateTime.MinValue, which the reader
            // treats as no acknowledgment; the position is stored as given, and the reader uses
            // the variable data only when that position is 0 or more.
            HdEventsFileRowWriter_1.Serialize(binaryWriter, dataDiagnosticEventItem.TimeStamp, dataDiagnosticEventItem.LastUpdate,
                dataDiagnosticEventItem.EntityIdentifier.ConfigurationNodeId, 
                dataDiagnosticEventItem.EntityIdentifier.DefinitionId,
                dataDiagnosticEventItem.Acknowledgment?.TimeStamp ?? DateTime.MinValue,
                variableSizeDataFilePosition);
        }
        finally
        {
            FilesLock.ExitReadLock();
        }
    }

    protected override bool TrySerializeVariableSizeData(BinaryWriter binaryWriter, ILantariaEventItem eventItem,
        out int sizeOfWrittenVariableSizeData)
    {
        try
        {
            FilesLock.EnterReadLock();
            DataDiagnosticEventItem dataDiagnosticEventItem = (DataDiagnosticEventItem)eventItem;
            // User and comment become null when the item has no acknowledgment, and if the user
            // comment is also empty after trimming, the row writer returns false with size 0.
            return HdEventsFileRowWriter_1.TrySerializeVariableSizeData(binaryWriter,
                dataDiagnosticEventItem.Acknowledgment?.User, dataDiagnosticEventItem.Acknowledgment?.Comment, dataDiagnosticEventItem.Comment, out sizeOfWrittenVariableSizeData);
        }
        finally
        {
            FilesLock.ExitReadLock();
        }
    }
}
