/*
 * Appends scalar data items for one entity to its history files. The base writer picks the current
 * file, handles locking and mapping, and calls Write once per item with that file's writer. Write
 * serializes the item's timestamp, speed, flags, value and severity as one row of the standard
 * file. It then reports how many bytes went to each file, so the base can keep track of sizes.
 * Nothing goes to a variable-size data file.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.CsvGateway.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.DataAccess.ScalarData;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.CsvGateway.FileMappings
{
    internal class CsvGatewayHdMultipleValuesFileWriter : HdDataFilesWriter
    {
        /// <summary>
        /// Comes from the same file definition as FileDefinition, so the flag and the definition
        /// cannot disagree.
        /// </summary>
        protected override bool HasVariableDataFileSize { get; } =
            CsvGatewayScalarDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } =
            CsvGatewayScalarDataFileDefinition.FileDefinition;

        public CsvGatewayHdMultipleValuesFileWriter(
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

        /// <summary>
        /// The cast throws InvalidCastException for any item that is not a
        /// CsvGatewayScalarDataItem. DataFlags and SeverityLevel are each cast to one byte before
        /// serialization.
        /// </summary>
        protected override void Write(
            IHdDataFileWriter currentFileWriter,
            ILantariaDataItem dataItem,
            out int writtenByteInStandardFile,
            out int writtenByteInVariableSizeDataFile)
        {
            var csvGatewayValue = (CsvGatewayScalarDataItem)dataItem;

            writtenByteInStandardFile = CsvGatewayScalarDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                csvGatewayValue.TimeStamp,
                csvGatewayValue.IsSpeedAvailable,
                csvGatewayValue.Speed,
                (byte)csvGatewayValue.DataFlags,
                csvGatewayValue.Value,
                (byte)csvGatewayValue.SeverityLevel);
            // The row writer's return value is the only byte count, because nothing goes to the
            // variable-size file.
            writtenByteInVariableSizeDataFile = 0;
        }

        /// <summary>
        /// These items have no variable-size part, so any call fails with NotSupportedException
        /// rather than returning a size.
        /// </summary>
        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            throw new NotSupportedException();
        }
    }
}
