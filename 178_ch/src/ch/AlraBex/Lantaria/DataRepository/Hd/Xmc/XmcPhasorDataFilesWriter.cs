/*
 * Writes phasor data items as fixed-size rows into phasor data files, as the write hook of
 * HdDataFilesWriter. The file definition and the variable-size-file setting both come from
 * XmcPhasorDataFileDefinition. Each item is serialized by XmcPhasorDataFileRowWriter into the
 * standard file only.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcPhasorDataFilesWriter : HdDataFilesWriter
    {
        /// <summary>
        /// Taken from the definition's content identifier, so the writer follows whatever the
        /// phasor file definition declares.
        /// </summary>
        protected override bool HasVariableDataFileSize { get; } = XmcPhasorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmcPhasorDataFileDefinition.FileDefinition;

        public XmcPhasorDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            // The cast throws InvalidCastException if any item other than an XmcPhasorDataItem
            // reaches this writer.
            var xmcPhasorDataItem = (XmcPhasorDataItem)dataItem;

            // Flags and severity are narrowed to uint and byte for storage. The byte count
            // reported back comes from the row writer.
            writtenByteInStandardFile = XmcPhasorDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                xmcPhasorDataItem.TimeStamp,
                xmcPhasorDataItem.IsSpeedAvailable,
                xmcPhasorDataItem.Speed,
                (uint)xmcPhasorDataItem.Flags,
                xmcPhasorDataItem.Value.Amplitude,
                xmcPhasorDataItem.Value.Phase,
                xmcPhasorDataItem.Value.Frequency,
                (byte)xmcPhasorDataItem.SeverityLevel);

            // Nothing is written to a variable-size file, so zero bytes are reported for it.
            writtenByteInVariableSizeDataFile = 0;
        }
    }
}
