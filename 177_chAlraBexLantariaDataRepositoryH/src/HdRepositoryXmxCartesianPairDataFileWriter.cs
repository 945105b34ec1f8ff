/*
 * Writes cartesian-pair data items as fixed-size rows into the standard data file. The base writer
 * handles the files, locks and mapping, and calls Write once per item. Write serializes the static
 * row fields followed by the X and Y floats.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

internal class HdRepositoryXmxCartesianPairDataFileWriter : HdDataFilesWriter
{
    /// <summary>
    /// Read from the file definition's content identifier rather than fixed here, so it follows the
    /// format definition.
    /// </summary>
    protected override bool HasVariableDataFileSize { get; } = XmxCartesianPairDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    protected override IHdDataFileDefinition FileDefinition { get; } = XmxCartesianPairDataFileDefinition.FileDefinition;

    public HdRepositoryXmxCartesianPairDataFileWriter(IFilesArchive filesArchive, IFilesLock filesLock,
        IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId,
        IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
        : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    { }

    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        // Any item that is not an XmxCartesianPairDataItem throws InvalidCastException here.
        var xmxCartesianPairDataItem = (XmxCartesianPairDataItem)dataItem;
        // Returns XmxCartesianPairDataFile.RowSize, which is the static row plus 8 bytes for X and
        // Y.
        writtenByteInStandardFile = XmxCartesianPairDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter,
            xmxCartesianPairDataItem.TimeStamp, xmxCartesianPairDataItem.IsSpeedAvailable, xmxCartesianPairDataItem.Speed, (uint)xmxCartesianPairDataItem.Flags,
                                                xmxCartesianPairDataItem.Value.X, xmxCartesianPairDataItem.Value.Y, (byte)xmxCartesianPairDataItem.SeverityLevel);
        // Rows are fixed-size, so nothing goes to the variable-size file.
        writtenByteInVariableSizeDataFile = 0;
    }

    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        // There is no per-item variable size for this format, so the method throws instead of
        // returning a size.
        throw new NotSupportedException();
    }
}
