/*
 * Writes scalar data items as fixed-size rows in the standard data file, using the HD writer base
 * for files, mapping and locking. Each item is serialised by ScalarDataFileRowWriter. The override
 * reports how many bytes went to the standard file and how many to the variable-size file.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Demodulation.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.ScalarData
{
    internal class ScalarDataFilesWriter : HdDataFilesWriter
    {
        /// <summary>
        /// Taken from the shared definition's content identifier, so that the writer and the
        /// definition agree on whether a variable-size file is needed.
        /// </summary>
        protected override bool HasVariableDataFileSize { get; } = ScalarDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
        protected override IHdDataFileDefinition FileDefinition { get; } = ScalarDataFileDefinition.FileDefinition;

        public ScalarDataFilesWriter(
            IFilesArchive         filesArchive,
            IFilesLock            filesLock,
            IHdDataFilesMapping   filesMapping,
            DataEntityCacheGroup  dataEntityCacheGroup,
            Guid                  dataEntityId,
            IHdDataFileOptions    dataFileOptions,
            FileNamesGetter       fileNamesGetter)
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions,
                   fileNamesGetter)
        {
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            // This is a direct cast, so any item that is not a DemodulationScalarDataItem throws
            // InvalidCastException.
            var scalarDataItem = (DemodulationScalarDataItem)dataItem;

            // The enums are cast to the raw uint and byte that the row writer stores.
            writtenByteInStandardFile =ScalarDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                scalarDataItem.TimeStamp,
                scalarDataItem.IsSpeedAvailable,
                scalarDataItem.Speed,
                (uint)scalarDataItem.DataFlags,
                scalarDataItem.Value,
                (byte)scalarDataItem.SeverityLevel);

            // A scalar row holds nothing outside its fixed layout, so no bytes go to a
            // variable-size file.
            writtenByteInVariableSizeDataFile = 0;
        }

        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            throw new NotImplementedException();
        }
    }
}
