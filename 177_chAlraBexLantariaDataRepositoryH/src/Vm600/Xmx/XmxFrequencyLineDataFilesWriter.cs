/*
 * Stores frequency-line data items in HD data files. The base writer handles the archive, locking
 * and mapping, and calls Write once per item. Write casts the item and serializes one row through
 * XmxFrequencyLineDataFileRowWriter.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.Cache;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

    internal class XmxFrequencyLineDataFilesWriter : HdDataFilesWriter
    {
        public XmxFrequencyLineDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        /// <summary>
        /// Read from the shared definition, so the writer and the definition agree on variable-size
        /// storage.
        /// </summary>
        protected override bool HasVariableDataFileSize { get; } = XmxFrequencyLineDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmxFrequencyLineDataFileDefinition.FileDefinition;

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            // Any other item type throws InvalidCastException here.
            var item = (XmxFrequencyLineDataItem)dataItem;

            // Amplitude and frequency come from item.Value, flags are cast to uint and severity to
            // byte. Named arguments tie each value to its serializer parameter.
            writtenByteInStandardFile = XmxFrequencyLineDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, timeStamp: item.TimeStamp, hasSpeed: item.IsSpeedAvailable, speed: item.Speed, flags: (uint)item.Flags,
                amplitude: item.Value.Amplitude, frequency: item.Value.Frequency, severityLevel: (byte)item.SeverityLevel);
            // Zero, because nothing is written to a variable-size file.
            writtenByteInVariableSizeDataFile = 0;
        }
    }
}
