/*
 * Writes OPC data items as fixed-size rows of HD data files. Write casts each item to OpcDataItem,
 * serializes timestamp, value, severity, quality and optional original timestamp through
 * OpcDataFileRowWriter into the current writer's binary stream, and reports the byte count. No
 * variable-size data is written, so the second count is always zero and GetItemVariableSize
 * throws.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Opc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Opc
{
    internal class OpcDataFiles : HdDataFilesWriter
    {
        public OpcDataFiles(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

#pragma warning disable 672
        /// <summary>
        /// Never assigned, so it keeps the default false and no variable-size data file is
        /// involved.
        /// </summary>
        protected override bool HasVariableDataFileSize { get; }
#pragma warning restore 672

#pragma warning disable 672
        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem,  out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
#pragma warning restore 672
        {
            // Throws InvalidCastException for any item that is not an OpcDataItem.
            OpcDataItem opcDataItem = (OpcDataItem)dataItem;

            // Severity and quality are narrowed to a byte each; with no original timestamp the
            // flag is false and a default DateTime fills its slot.
            writtenByteInStandardFile = OpcDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, opcDataItem.TimeStamp, opcDataItem.Value, (byte)opcDataItem.SeverityLevel, (byte)opcDataItem.OpcQuality,
                opcDataItem.OriginalTimeStamp.HasValue, opcDataItem.OriginalTimeStamp ?? new DateTime());
            writtenByteInVariableSizeDataFile = 0;
        }

#pragma warning disable 672
        protected override IHdDataFileDefinition FileDefinition { get; } = OpcDataFileDefinition.FileDefinition;
#pragma warning restore 672

        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            throw new NotSupportedException();
        }

    }
}
