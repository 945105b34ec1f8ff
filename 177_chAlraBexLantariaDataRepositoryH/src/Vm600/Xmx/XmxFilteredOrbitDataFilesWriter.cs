/*
 * Stores filtered-orbit data items in HD data files. The base writer owns the archive, lock and
 * file mapping, and it calls Write once per item. Write casts the item and serializes one row
 * through XmxFilteredOrbitDataFileRowWriter.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    internal class XmxFilteredOrbitDataFilesWriter : HdDataFilesWriter
    {
        public XmxFilteredOrbitDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        /// <summary>
        /// Taken from the file definition's content identifier, so the writer and the definition
        /// agree on whether a variable-size file exists.
        /// </summary>
        protected override bool HasVariableDataFileSize { get; } = XmxFilteredOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmxFilteredOrbitDataFileDefinition.FileDefinition;

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            // Any item that is not an XmxFilteredOrbitDataItem throws InvalidCastException here.
            var item = (XmxFilteredOrbitDataItem)dataItem;

            // Flags are stored as uint, and the serializer's returned byte count is reported as
            // the standard-file bytes.
            writtenByteInStandardFile = XmxFilteredOrbitDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, item.TimeStamp, item.IsSpeedAvailable, item.Speed, (uint)item.Flags, item.HasMeasurement, item.XAmplitude, item.XPhase, item.YAmplitude, item.YPhase);
            // Zero, because these rows put nothing into a variable-size file.
            writtenByteInVariableSizeDataFile = 0;
        }
    }
}
