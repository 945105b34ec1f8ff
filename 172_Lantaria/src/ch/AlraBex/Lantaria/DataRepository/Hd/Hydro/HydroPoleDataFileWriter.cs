/*
 * Writes hydro pole data items into the standard data file as one fixed-size row per item, with
 * the file's identity and row size taken from the pole file definition. Write hands each item's
 * fields to HydroPoleDataFileRowWriter, which writes the shared static fields and then amplitude,
 * angle and pole number. Nothing is written to a variable-size data file.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro
{
    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Data.Hydro;

    using System;

    internal class HydroPoleDataFileWriter : HdDataFilesWriter
    {
        /// <inheritdoc />
        protected override bool HasVariableDataFileSize { get; } =
            HydroPoleDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        /// <summary>
        /// The same shared definition instance that HasVariableDataFileSize reads from, so both
        /// describe one file layout.
        /// </summary>
        protected override IHdDataFileDefinition FileDefinition { get; } = HydroPoleDataFileDefinition.FileDefinition;

        public HydroPoleDataFileWriter(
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

        /// <inheritdoc />
        protected override void Write(
            IHdDataFileWriter currentFileWriter,
            ILantariaDataItem dataItem,
            out int writtenByteInStandardFile,
            out int writtenByteInVariableSizeDataFile)
        {
            // This is a hard cast, so an item of any other type throws InvalidCastException here
            // instead of being skipped.
            var item = (HydroPoleDataItem) dataItem;
            // The item's Value is stored as the amplitude, and SeverityLevel and RotationDirection
            // are each stored as one byte. The byte count returned is always
            // HydroPoleDataFile.RowSize.
            writtenByteInStandardFile = HydroPoleDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                item.TimeStamp,
                item.IsSpeedAvailable,
                item.Speed,
                (uint) item.Flags,
                item.Value,
                item.Angle,
                item.PoleNumber,
                (byte) item.SeverityLevel,
                (byte) item.RotationDirection);
            // Pole rows have no variable-size part, so zero bytes are reported for that file.
            writtenByteInVariableSizeDataFile = 0;
        }

        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            throw new NotSupportedException();
        }
    }
}
