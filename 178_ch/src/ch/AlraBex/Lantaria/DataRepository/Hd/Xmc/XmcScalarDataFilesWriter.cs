/*
 * Writes scalar data items as fixed-size rows into scalar data files, as the write hook of
 * HdDataFilesWriter. The file definition and the variable-size-file setting both come from
 * XmcScalarDataFileDefinition, and each row is serialized by XmcScalarDataFileRowWriter.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    public class XmcScalarDataFilesWriter : HdDataFilesWriter
    {
        protected override bool HasVariableDataFileSize { get; } = XmcScalarDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmcScalarDataFileDefinition.FileDefinition;

        public XmcScalarDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            // The cast throws InvalidCastException if any other item type is passed in.
            var xmcScalarDataItem = (XmcScalarDataItem)dataItem;

            // The item's Value is stored as the amplitude. Flags and severity are narrowed to uint
            // and byte. The reported byte count is the fixed scalar row size.
            writtenByteInStandardFile = XmcScalarDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                xmcScalarDataItem.TimeStamp,
                xmcScalarDataItem.IsSpeedAvailable,
                xmcScalarDataItem.Speed,
                (uint)xmcScalarDataItem.Flags,
                xmcScalarDataItem.Value,
                (byte)xmcScalarDataItem.SeverityLevel);

            // Scalar rows use no variable-size file, so zero bytes are reported for it.
            writtenByteInVariableSizeDataFile = 0;
        }
    }
}
