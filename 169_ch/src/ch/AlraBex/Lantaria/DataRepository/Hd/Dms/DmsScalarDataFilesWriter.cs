/*
 * Writes DMS scalar items as fixed-size rows, taking the file definition and the variable-size
 * flag from DmsScalarDataFileDefinition. Each item becomes one row through
 * DmsScalarDataFileRowWriter, and nothing is written to a variable-size data file.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal class DmsScalarDataFilesWriter : HdDataFilesWriter
{
    protected override bool HasVariableDataFileSize { get; } = DmsScalarDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
    protected override IHdDataFileDefinition FileDefinition { get; } = DmsScalarDataFileDefinition.FileDefinition;

    public DmsScalarDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
        : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    /// <summary>
    /// The cast throws if a non-scalar item arrives. The item's Value is written as the amplitude,
    /// and flags and severity are narrowed to uint and byte for the row format.
    /// </summary>
    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        var dmsDataItem = (DmsScalarDataItem)dataItem;
        writtenByteInStandardFile = DmsScalarDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, dmsDataItem.TimeStamp, dmsDataItem.IsSpeedAvailable, dmsDataItem.Speed, (uint)dmsDataItem.Flags, dmsDataItem.Value, (byte)dmsDataItem.SeverityLevel);
        writtenByteInVariableSizeDataFile = 0;
    }

    /// <summary>
    /// Scalar rows have no variable-size part, so any call here throws NotSupportedException.
    /// </summary>
    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        throw new NotSupportedException();
    }
}
