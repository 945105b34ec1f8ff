using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// File writer for Dms Vector profile.
/// </summary>
internal class DmsVectorDataFileWriter : HdDataFilesWriter
{
    protected override bool HasVariableDataFileSize { get; } = DmsVectorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    /// <inheritdoc />
    protected override IHdDataFileDefinition FileDefinition { get; } = DmsVectorDataFileDefinition.FileDefinition;

    /// <inheritdoc />
    public DmsVectorDataFileWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping,
        dataEntityCacheGroup,
        dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    /// <inheritdoc />
    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        // don't do a copy : fast serialization
        var dataItemVector = (DmsVectorDataItem) dataItem;

        // The whole vector fits in the fixed 26-byte row, so nothing goes to the variable-size
        // file.
        writtenByteInStandardFile = DmsVectorDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, dataItemVector.TimeStamp, dataItemVector.IsSpeedAvailable, dataItemVector.Speed, (uint) dataItemVector.Flags, dataItemVector.Value.Amplitude, dataItemVector.Value.Phase,
            (byte) dataItemVector.SeverityLevel);

        writtenByteInVariableSizeDataFile = 0; // It is not necessary to write this data in a separate file, because vector values only have single values (no arrays).
    }

    /// <inheritdoc />
    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        // Vector items have no variable-size part; this must stay consistent with the zero written
        // count in Write.
        return 0;
    }
}
