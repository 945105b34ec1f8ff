/*
 * Writes Cartesian pair data items as fixed-size rows through the HdDataFilesWriter base. The file
 * definition, and the flag for a variable-size data file, both come from
 * GenericCartesianPairDataFileDefinition. For each item, Write casts it to the Cartesian type and
 * serializes it through the row writer. It then reports the bytes written to the standard file and
 * to the variable-size file.
 */
using System.Runtime.InteropServices;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Data.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

/// <summary>
/// <para>This file writer used for Hd file type : <b>Cartesian</b></para>
/// </summary>
internal class GenericCartesianPairDataFilesWriter : HdDataFilesWriter
{
    /// <inheritdoc />
    protected override bool HasVariableDataFileSize { get; } =
        GenericCartesianPairDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    /// <inheritdoc />
    public GenericCartesianPairDataFilesWriter(IFilesArchive filesArchive, IFilesLock? filesLock, IHdDataFilesMapping filesMapping,
        DataEntityCacheGroup? dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions,
        FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup,
        dataEntityId, dataFileOptions, fileNamesGetter) { }

    /// <inheritdoc />
    protected override IHdDataFileDefinition FileDefinition { get; } =
        GenericCartesianPairDataFileDefinition.FileDefinition;

    /// <inheritdoc />
    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem,
        out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        // The cast throws InvalidCastException if the item is of another type.
        var dataItemTyped = (GenericCartesianPairDataItem)dataItem;

        // Flags are written as uint and severity as a byte. The returned count is the constant row
        // size.
        writtenByteInStandardFile = GenericCartesianPairDataFileRowWriter.Serialize(
            currentFileWriter.BinaryWriter,
            dataItemTyped.TimeStamp,
            dataItemTyped.IsSpeedAvailable,
            dataItemTyped.Speed,
            (uint)dataItemTyped.DataFlags,
            dataItemTyped.Value.X,
            dataItemTyped.Value.Y,
            (byte)dataItemTyped.SeverityLevel);

        // Nothing goes to the variable-size file, so its count is zero.
        writtenByteInVariableSizeDataFile = default;
    }

    /// <inheritdoc />
    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        // Any call throws; Write never puts bytes in the variable-size file.
        throw new NotSupportedException();
    }
}
