using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2 {

    internal class Mpc4g2VectorDataFilesWriter : HdDataFilesWriter {

        #region Properties

        protected override Boolean HasVariableDataFileSize { get; } = Mpc4g2VectorDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = Mpc4g2VectorDataFileDefinition.FileDefinition;

        #endregion Properties

        #region Constructors

        public Mpc4g2VectorDataFilesWriter(IFilesArchive filesArchive,
                                         IFilesLock filesLock,
                                         IHdDataFilesMapping filesMapping,
                                         DataEntityCacheGroup dataEntityCacheGroup,
                                         Guid dataEntityId,
                                         IHdDataFileOptions dataFileOptions,
                                         FileNamesGetter fileNamesGetter)
               : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter) {
        }

        #endregion Constructors

        #region Methods

        protected override void Write(IHdDataFileWriter currentFileWriter,
                                      ILantariaDataItem dataItem,
                                      out Int32 writtenByteInStandardFile,
                                      out Int32 writtenByteInVariableSizeDataFile) {
            var dataItemToWrite = (Mpc4g2VectorDataItem)dataItem;

            writtenByteInStandardFile = Mpc4g2VectorDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter,
                                                                                 dataItemToWrite.TimeStamp,
                                                                                 dataItemToWrite.IsSpeedAvailable,
                                                                                 dataItemToWrite.Speed,
                                                                                 (UInt32)dataItemToWrite.Flags,
                                                                                 dataItemToWrite.Value.Amplitude,
                                                                                 dataItemToWrite.Value.Phase,
                                                                                 (Byte)dataItemToWrite.SeverityLevel);

            writtenByteInVariableSizeDataFile = 0;
        }

        protected override Int32 GetItemVariableSize(ILantariaDataItem dataItem) {
            throw new NotSupportedException();
        }

        #endregion Methods
    }
}
