/*
 * Appends phasor data items to the history data files of one entity. The HdDataFilesWriter base
 * manages files and mappings and calls Write for each item with the current file writer. This
 * subclass only supplies the phasor file definition and turns each item into one row through
 * XmxPhasorDataFileRowWriter.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    internal class XmxPhasorDataFilesWriter : HdDataFilesWriter
    {
        /// <summary>
        /// Taken from the phasor definition's content identifier, so whether a variable-size data
        /// file is used follows the file definition.
        /// </summary>
        protected override bool HasVariableDataFileSize { get; } = XmxPhasorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmxPhasorDataFileDefinition.FileDefinition;

        public XmxPhasorDataFilesWriter(
            IFilesArchive                      filesArchive,
            IFilesLock                         filesLock,
            IHdDataFilesMapping                filesMapping, 
            DataEntityCacheGroup               dataEntityCacheGroup, 
            Guid dataEntityId, IHdDataFileOptions dataFileOptions,
            HdDataFilesWriter.FileNamesGetter fileNamesGetter)
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void Write(
            IHdDataFileWriter currentFileWriter,
            ILantariaDataItem dataItem,
            out int writtenByteInStandardFile,
            out int writtenByteInVariableSizeDataFile)
        {
            // An item of any other type makes this cast throw InvalidCastException.
            XmxPhasorDataItem xmxDataItem = (XmxPhasorDataItem)dataItem;

            // Flags and severity are narrowed to uint and byte for storage, and the phasor value
            // is split into amplitude, phase and frequency; the returned count is reported back as
            // the bytes written to the standard file.
            writtenByteInStandardFile = XmxPhasorDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                xmxDataItem.TimeStamp,
                xmxDataItem.IsSpeedAvailable,
                xmxDataItem.Speed,
                (uint)xmxDataItem.Flags,
                xmxDataItem.Value.Amplitude,
                xmxDataItem.Value.Phase,
                xmxDataItem.Value.Frequency,
                (byte)xmxDataItem.SeverityLevel);

            // Nothing is written to the variable-size data file, so its count is 0.
            writtenByteInVariableSizeDataFile = 0;
        }
    }
}
