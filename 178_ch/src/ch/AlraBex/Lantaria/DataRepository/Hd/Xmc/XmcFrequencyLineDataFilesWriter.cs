using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcFrequencyLineDataFilesWriter : HdDataFilesWriter
    {
        protected override bool HasVariableDataFileSize { get; } = XmcFrequencyLineDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmcFrequencyLineDataFileDefinition.FileDefinition;

        public XmcFrequencyLineDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            var xmcFrequencyLineDataItem = (XmcFrequencyLineDataItem)dataItem;

            writtenByteInStandardFile = XmcFrequencyLineDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                xmcFrequencyLineDataItem.TimeStamp,
                xmcFrequencyLineDataItem.IsSpeedAvailable,
                xmcFrequencyLineDataItem.Speed,
                (uint)xmcFrequencyLineDataItem.Flags,
                xmcFrequencyLineDataItem.Value.Amplitude,
                xmcFrequencyLineDataItem.Value.Frequency,
                (byte)xmcFrequencyLineDataItem.SeverityLevel);

            writtenByteInVariableSizeDataFile = 0;
        }
    }
}
