/*
 * Writes filtered-orbit items as fixed-size rows. The base writer calls Write for each item with
 * the current file's writer. The serializer's returned byte count is reported as standard-file
 * bytes, and nothing goes to a variable-size file.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.DataFilesWriters.Internal;

class DmsFilteredOrbitDataFilesWriter : HdDataFilesWriter
{
    /// <summary>
    /// Whether a variable-size file is used comes from the content identifier of the same
    /// definition exposed as FileDefinition, so the two cannot disagree.
    /// </summary>
    protected override bool HasVariableDataFileSize { get; } = DmsFilteredOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
    protected override IHdDataFileDefinition FileDefinition { get; } = DmsFilteredOrbitDataFileDefinition.FileDefinition;

    public DmsFilteredOrbitDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, HdDataFilesWriter.FileNamesGetter fileNamesGetter)
        : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        // The cast throws InvalidCastException if an item of another type reaches this writer.
        var dmsFilteredOrbitDataItem = (Data.Dms.DmsFilteredOrbitDataItem)dataItem;

        // Flags are stored as their unsigned integer value, and the arguments must follow the
        // serializer's parameter order, because every field goes positionally into the row.
        writtenByteInStandardFile = DmsFilteredOrbitDataFileRowWriter.Serialize(
            currentFileWriter.BinaryWriter,
            dmsFilteredOrbitDataItem.TimeStamp,
            dmsFilteredOrbitDataItem.IsSpeedAvailable,
            dmsFilteredOrbitDataItem.Speed,
            (uint)dmsFilteredOrbitDataItem.Flags,
            dmsFilteredOrbitDataItem.HasMeasurement,
            dmsFilteredOrbitDataItem.XAmplitude,
            dmsFilteredOrbitDataItem.XPhase,
            dmsFilteredOrbitDataItem.YAmplitude,
            dmsFilteredOrbitDataItem.YPhase
        );

        // Rows of this type have no variable-size part.
        writtenByteInVariableSizeDataFile = 0;
    }

    /// <summary>
    /// Item sizes in a variable-size file don't apply to this type, so calling this throws
    /// NotSupportedException.
    /// </summary>
    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        throw new NotSupportedException();
    }
}
