using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcVectorDataFilesWriter : HdDataFilesWriter
    {
        protected override bool HasVariableDataFileSize { get; } = XmcVectorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmcVectorDataFileDefinition.FileDefinition;

        public XmcVectorDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            var xmcVectorDataItem = (XmcVectorDataItem)dataItem;

            writtenByteInStandardFile = XmcVectorDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                xmcVectorDataItem.TimeStamp,
                xmcVectorDataItem.IsSpeedAvailable,
                xmcVectorDataItem.Speed,
                (uint)xmcVectorDataItem.Flags,
                xmcVectorDataItem.Value.Amplitude,
                xmcVectorDataItem.Value.Phase,
                (byte)xmcVectorDataItem.SeverityLevel);

            writtenByteInVariableSizeDataFile = 0;
        }
    }
}
