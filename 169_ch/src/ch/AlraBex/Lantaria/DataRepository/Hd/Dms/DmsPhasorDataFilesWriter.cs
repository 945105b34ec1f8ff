/*
 * Writes DMS phasor items into data files. It takes the file definition and the variable-size flag
 * from DmsPhasorDataFileDefinition. Each item becomes one fixed-size row through
 * DmsPhasorDataFileRowWriter, and it writes no bytes to a variable-size data file.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal class DmsPhasorDataFilesWriter : HdDataFilesWriter
{
    protected override bool HasVariableDataFileSize { get; } = DmsPhasorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
    protected override IHdDataFileDefinition FileDefinition { get; } = DmsPhasorDataFileDefinition.FileDefinition;

    public DmsPhasorDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
        : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    /// <summary>
    /// The cast throws InvalidCastException if any other item type arrives. Flags and severity are
    /// narrowed to uint and byte to fit the row format, and the byte count reported for the
    /// standard file is the row writer's constant.
    /// </summary>
    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        var dmsDataItem = (DmsPhasorDataItem)dataItem;
        writtenByteInStandardFile = DmsPhasorDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, dmsDataItem.TimeStamp, dmsDataItem.IsSpeedAvailable, dmsDataItem.Speed, (uint)dmsDataItem.Flags, dmsDataItem.Value.Amplitude, dmsDataItem.Value.Phase, dmsDataItem.Value.Frequency, (byte)dmsDataItem.SeverityLevel);
        writtenByteInVariableSizeDataFile = 0;
    }

    /// <summary>
    /// Phasor rows have no variable-size part, so any call here throws NotSupportedException.
    /// </summary>
    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        throw new NotSupportedException();
    }
}
