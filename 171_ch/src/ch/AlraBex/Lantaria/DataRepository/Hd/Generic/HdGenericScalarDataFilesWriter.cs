/*
 * Writes scalar data items as fixed-size rows. Each item is cast to GenericScalarDataItem and
 * serialized through the current file's standard BinaryWriter. Nothing is written to a variable
 * size stream, so the variable byte count is always zero.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    /// <summary>
    /// Write <see cref="GenericScalarDataItem"/> rows to files
    /// </summary>
    internal sealed class HdGenericScalarDataFilesWriter : HdDataFilesWriter
    {
        /// <summary>
        /// Read once from the scalar file definition's content identifier when the writer is
        /// created; the base class uses it to decide whether a variable size data file is involved.
        /// </summary>
        protected override bool HasVariableDataFileSize { get; } = GenericScalarDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = GenericScalarDataFileDefinition.FileDefinition;

        public HdGenericScalarDataFilesWriter(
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

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            // This is a direct cast, so an item of any other type throws InvalidCastException
            // instead of being skipped.
            var specificDataItem = (GenericScalarDataItem) dataItem;

            // The speed is written whatever IsSpeedAvailable says. The flags are narrowed to uint
            // and the severity level to a byte, as the row writer expects.
            writtenByteInStandardFile = GenericScalarDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                specificDataItem.TimeStamp,
                specificDataItem.IsSpeedAvailable,
                specificDataItem.Speed,
                (uint)specificDataItem.DataFlags, 
                specificDataItem.Value,
                (byte) specificDataItem.SeverityLevel);

            // Scalar rows have no variable part, so this count stays zero.
            writtenByteInVariableSizeDataFile = 0;
        }

        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            // With no variable-size part to measure, this throws instead of returning a size.
            throw new System.NotSupportedException();
        }
    }
}
