/*
 * Writes OPC UA scalar items to the standard HD data file, one fixed-size row per item. The file
 * definition and its variable-size flag come from OpcUaDataFileDefinition. Write leaves the byte
 * layout to OpcUaDataFileRowWriter and reports the row size back as the bytes written.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Data;

using System;

internal class OpcUaDataFilesWriter : HdDataFilesWriter
{
    /// <summary>
    /// This flag is read from the OPC UA definition's content identifier rather than fixed here.
    /// </summary>
    protected override bool HasVariableDataFileSize { get; } =
        OpcUaDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    protected override IHdDataFileDefinition FileDefinition { get; } = OpcUaDataFileDefinition.FileDefinition;

    public OpcUaDataFilesWriter(IFilesArchive filesArchive,
                         IFilesLock filesLock,
                         IHdDataFilesMapping filesMapping,
                         DataEntityCacheGroup dataEntityCacheGroup,
                         Guid dataEntityId,
                         IHdDataFileOptions dataFileOptions,
                         FileNamesGetter fileNamesGetter)
             : base(filesArchive: filesArchive,
                    filesLock: filesLock,
                    filesMapping: filesMapping,
                    dataEntityCacheGroup: dataEntityCacheGroup,
                    dataEntityId: dataEntityId,
                    dataFileOptions: dataFileOptions,
                    fileNamesGetter: fileNamesGetter)
    { }

    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        // The cast throws InvalidCastException for any other item type, so only
        // OpcUaScalarDataItem may reach this writer.
        OpcUaScalarDataItem scalar = (OpcUaScalarDataItem)dataItem;

        // A missing original timestamp is written as a false flag plus DateTime.MinValue, so every
        // row keeps the same length. Severity is narrowed to one byte, and quality is stored as
        // its raw status code.
        writtenByteInStandardFile = OpcUaDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter,
                scalar.TimeStamp,
                scalar.Value,
                (byte)scalar.SeverityLevel,
                scalar.OpcUaQuality.StatusCode,
                scalar.OriginalTimeStamp.HasValue,
                scalar.OriginalTimeStamp ?? DateTime.MinValue);

        // Nothing goes to a variable-size file, because the whole item fits in the standard row.
        writtenByteInVariableSizeDataFile = 0;
    }

    /// <summary>
    /// Every call throws NotSupportedException, since these items have no variable-size part to
    /// measure.
    /// </summary>
    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        throw new NotSupportedException();
    }
}
