/*
 * Writes vector items only as fixed-size rows in the standard data file. Each item is cast to
 * GenericVectorDataItem and serialized by GenericVectorDataFileRowWriter, and nothing goes to a
 * variable-size file. The file definition and the flag saying whether a variable-size file is
 * needed both come from GenericVectorDataFileDefinition.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class GenericVectorDataFilesWriter : HdDataFilesWriter
{
    public GenericVectorDataFilesWriter(
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IHdDataFilesMapping filesMapping,
        DataEntityCacheGroup dataEntityCacheGroup,
        Guid dataEntityId,
        IHdDataFileOptions dataFileOptions,
        FileNamesGetter fileNamesGetter
    )
        : base(
            filesArchive,
            filesLock,
            filesMapping,
            dataEntityCacheGroup,
            dataEntityId,
            dataFileOptions,
            fileNamesGetter
        ) { }

    protected override bool HasVariableDataFileSize { get; } =
        GenericVectorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    protected override IHdDataFileDefinition FileDefinition { get; } = GenericVectorDataFileDefinition.FileDefinition;

    protected override void Write(
        IHdDataFileWriter currentFileWriter,
        ILantariaDataItem dataItem,
        out int writtenByteInStandardFile,
        out int writtenByteInVariableSizeDataFile
    )
    {
        var vectorItem = (GenericVectorDataItem)dataItem;
        // Reports the fixed row size returned by the row writer (26 bytes) rather than a counted
        // byte total. Severity is narrowed to a single byte.
        writtenByteInStandardFile = GenericVectorDataFileRowWriter.Serialize(
            currentFileWriter.BinaryWriter,
            vectorItem.TimeStamp,
            vectorItem.IsSpeedAvailable,
            vectorItem.Speed,
            (uint)vectorItem.DataFlags,
            vectorItem.Value.Amplitude,
            vectorItem.Value.Phase,
            (byte)vectorItem.SeverityLevel
        );
        writtenByteInVariableSizeDataFile = 0;
    }

    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        // Throws on every call, since Write never puts anything in a variable-size file.
        throw new NotSupportedException();
    }
}
