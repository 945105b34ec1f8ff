using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcCartesianPairDataFilesWriter : HdDataFilesWriter
    {
        protected override bool HasVariableDataFileSize { get; } = XmcCartesianPairDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmcCartesianPairDataFileDefinition.FileDefinition;

        public XmcCartesianPairDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            var xmcCartesianPairDataItem = (XmcCartesianPairDataItem)dataItem;

            writtenByteInStandardFile = XmcCartesianPairDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                xmcCartesianPairDataItem.TimeStamp,
                xmcCartesianPairDataItem.IsSpeedAvailable,
                xmcCartesianPairDataItem.Speed,
                (uint)xmcCartesianPairDataItem.Flags,
                xmcCartesianPairDataItem.Value.X,
                xmcCartesianPairDataItem.Value.Y,
                (byte)xmcCartesianPairDataItem.SeverityLevel);

            writtenByteInVariableSizeDataFile = 0;
        }
    }
}
