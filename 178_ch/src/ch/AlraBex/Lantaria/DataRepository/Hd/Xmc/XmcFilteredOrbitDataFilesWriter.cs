using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcFilteredOrbitDataFilesWriter : HdDataFilesWriter
    {
        protected override bool HasVariableDataFileSize { get; } = XmcFilteredOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmcFilteredOrbitDataFileDefinition.FileDefinition;

        public XmcFilteredOrbitDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            var xmcFilteredOrbitDataItem = (XmcFilteredOrbitDataItem)dataItem;

            writtenByteInStandardFile = XmcFilteredOrbitDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                xmcFilteredOrbitDataItem.TimeStamp,
                xmcFilteredOrbitDataItem.IsSpeedAvailable,
                xmcFilteredOrbitDataItem.Speed,
                (uint)xmcFilteredOrbitDataItem.Flags,
                xmcFilteredOrbitDataItem.HasMeasurement,
                xmcFilteredOrbitDataItem.XAmplitude,
                xmcFilteredOrbitDataItem.XPhase,
                xmcFilteredOrbitDataItem.YAmplitude,
                xmcFilteredOrbitDataItem.YPhase);

            writtenByteInVariableSizeDataFile = 0;
        }
    }
}
