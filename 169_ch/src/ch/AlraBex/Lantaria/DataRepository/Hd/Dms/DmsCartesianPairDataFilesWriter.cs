using System;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
/// <summary>
/// Writes cartesian pair items into fixed-size rows; nothing goes to a variable size data file.
/// </summary>
internal class DmsCartesianPairDataFilesWriter : HdDataFilesWriter
{
    public DmsCartesianPairDataFilesWriter(
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IHdDataFilesMapping filesMapping,
        DataEntityCacheGroup dataEntityCacheGroup,
        Guid dataEntityId,
        IHdDataFileOptions dataFileOptions,
        FileNamesGetter fileNamesGetter)
        : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    protected override IHdDataFileDefinition FileDefinition => DmsCartesianPairDataFileDefinition.FileDefinition;

    /// <summary>
    /// Taken once from the file definition when the writer is created.
    /// </summary>
    protected override bool HasVariableDataFileSize { get; } =
        DmsCartesianPairDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    protected override void Write(
        IHdDataFileWriter currentFileWriter,
        ILantariaDataItem dataItem,
        out int writtenByteInStandardFile,
        out int writtenByteInVariableSizeDataFile)
    {
        // The cast throws if an item of another type reaches this writer.
        DmsCartesianPairDataItem cartesianPairDataItem = (DmsCartesianPairDataItem)dataItem;

        writtenByteInStandardFile = DmsCartesianPairDataFileRowWriter.Serialize(
            currentFileWriter.BinaryWriter,
            cartesianPairDataItem.TimeStamp,
            cartesianPairDataItem.IsSpeedAvailable,
            cartesianPairDataItem.Speed,
            (uint)cartesianPairDataItem.Flags,
            cartesianPairDataItem.Value.X,
            cartesianPairDataItem.Value.Y,
            (byte)cartesianPairDataItem.SeverityLevel);
        // All bytes of the row go to the standard file.
        writtenByteInVariableSizeDataFile = 0;
    }

    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        // Rows have a fixed size, so there is no variable size to report.
        throw new NotSupportedException();
    }
}
}
