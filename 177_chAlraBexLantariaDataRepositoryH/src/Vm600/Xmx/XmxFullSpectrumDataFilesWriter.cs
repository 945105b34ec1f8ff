/*
 * Writes full-spectrum items, an X and a Y polar spectrum plus per-item metadata, as rows in a
 * standard data file and as arrays in a companion variable-size data file.
 * WriteHeaderAdditionalPart clones the file options and, for scaled 16-bit data without a valid
 * range, fills the scale range from the entity's full display limits. It also computes the
 * per-item variable size. Each Write then uses those options to encode and serialize one item and
 * advances a running variable-file position, which HandleFilesOpened sets when files are opened.
 * GetItemVariableSize computes the size lazily if the header step has not run.
 */
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    internal class XmxFullSpectrumDataFilesWriter : HdDataFilesWriter
    {
        /// <summary>
        /// Stays null until WriteHeaderAdditionalPart runs, and Write passes it to the serializer,
        /// so the header must be written before any row.
        /// </summary>
        private IHdDataFileOptions _dataFileOptionsToUse;

        protected override bool HasVariableDataFileSize { get; } = XmxFullSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
        protected override IHdDataFileDefinition FileDefinition { get; } = XmxFullSpectrumDataFileDefinition.FileDefinition;

        /// <summary>
        /// Offset in the variable-size file where the next item's arrays begin. It is passed to the
        /// row serializer and advanced by the bytes each item writes.
        /// </summary>
        private long _currentVariableSizeDataFilePosition;
        /// <summary>
        /// Byte size of one item's variable data. Zero means it has not been computed yet.
        /// </summary>
        private int _itemVariableSize;

        public XmxFullSpectrumDataFilesWriter(
                IFilesArchive filesArchive,
                IFilesLock filesLock,
                IHdDataFilesMapping filesMapping,
                DataEntityCacheGroup dataEntityCacheGroup,
                System.Guid dataEntityId,
                IHdDataFileOptions dataFileOptions,
                FileNamesGetter fileNamesGetter)
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
        {
            this._dataFileOptionsToUse = base.DataFileOptions.Clone();

            // The entity's full display range is used only when the format is scaled UInt16 and
            // the configured range is invalid. Otherwise the configured range is kept as is.
            if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid) {
                var spectrumDataEntity = (ISpectrumDataEntity)dataEntity;
                var min = spectrumDataEntity.MinFullDisplayValue.ConvertToReference().Value;
                var max = spectrumDataEntity.MaxFullDisplayValue.ConvertToReference().Value;

                _dataFileOptionsToUse.ScaleRange.SetRange(min, max);
            }

            XmxSpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, this._dataFileOptionsToUse);

            // Computing the size here means GetItemVariableSize already has it for the first item.
            this.InitializeItemVariableSize(dataEntity);
        }

        protected override void Write(
                IHdDataFileWriter currentFileWriter,
                ILantariaDataItem dataItem,
                out int writtenByteInStandardFile,
                out int writtenByteInVariableSizeDataFile)
        {
            // Any other item type makes this cast throw.
            var fullSpectrumDataItem = (XmxFullSpectrumDataItem)dataItem;

            // Both spectra are stored as amplitude and phase pairs, so an item where either X or Y
            // lacks phase is rejected with NotSupportedException.
            if (!fullSpectrumDataItem.XSpectrumDataItem.HasPhase || !fullSpectrumDataItem.YSpectrumDataItem.HasPhase)
                throw new System.NotSupportedException(StringTable.Get(7520));

            HdHelper.EncodePolarValuesArrayToFloatArray(
                fullSpectrumDataItem.XSpectrumDataItem.RawValue, out var rawXPolarData);
            HdHelper.EncodePolarValuesArrayToFloatArray(
                fullSpectrumDataItem.YSpectrumDataItem.RawValue, out var rawYPolarData);

            // All shared metadata (speeds, delta ticks, sampling frequencies, DC, CMV, points per
            // rotation) comes from the X spectrum, and Y contributes only its flags. Without
            // sampling settings, the mode is written as 0 and the bandwidth as NaN. The return
            // value is the byte count in the standard file.
            var rowToWrite = XmxFullSpectrumDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                currentFileWriter.VariableSizeDataBinaryWriter,
                this._dataFileOptionsToUse,
                fullSpectrumDataItem.TimeStamp,
                rawXPolarData,
                rawYPolarData,
                fullSpectrumDataItem.XSpectrumDataItem.SourceWaveformSize,
                (int?)fullSpectrumDataItem.SamplingSettings?.Mode ?? 0,
                fullSpectrumDataItem.SamplingSettings?.Bandwidth ?? float.NaN,
                fullSpectrumDataItem.IsSpeedAvailable,
                fullSpectrumDataItem.XSpectrumDataItem.StartSpeed,
                fullSpectrumDataItem.XSpectrumDataItem.EndSpeed,
                fullSpectrumDataItem.XSpectrumDataItem.StartDeltaTime.Ticks,
                fullSpectrumDataItem.XSpectrumDataItem.EndDeltaTime.Ticks,
                fullSpectrumDataItem.XSpectrumDataItem.StartSamplingFrequency,
                fullSpectrumDataItem.XSpectrumDataItem.EndSamplingFrequency,
                fullSpectrumDataItem.XSpectrumDataItem.StartDcValue,
                fullSpectrumDataItem.XSpectrumDataItem.EndDcValue,
                fullSpectrumDataItem.XSpectrumDataItem.StartCmvValue,
                fullSpectrumDataItem.XSpectrumDataItem.EndCmvValue,
                fullSpectrumDataItem.XSpectrumDataItem.PointCountPerRotation,
                (uint)fullSpectrumDataItem.XSpectrumDataItem.Flags,
                (uint)fullSpectrumDataItem.YSpectrumDataItem.Flags,
                this._currentVariableSizeDataFilePosition,
                out writtenByteInVariableSizeDataFile);

            writtenByteInStandardFile = rowToWrite;

            // Example: if the position is 1000 and this item wrote 6424 variable bytes, the next
            // item starts at 7424.
            this._currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFile;
        }

        protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
        {
            base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);

            // Takes the variable-file position reported when the files opened, so appended items
            // continue from there rather than from zero.
            this._currentVariableSizeDataFilePosition = currentPositionInVariableFile;
        }

        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            // Covers a writer whose header step did not run, using the item's own configuration.
            if (_itemVariableSize == 0) {
                this.InitializeItemVariableSize(dataItem.Configuration);
            }

            return _itemVariableSize;
        }

        private void InitializeItemVariableSize(IDataEntity dataEntity)
        {
            int arrayItemSize;

            // Each array element is 4 bytes for Float and 2 bytes for ScaledUInt16. Any other
            // format throws.
            switch (DataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                    arrayItemSize = sizeof(float);
                    break;
                case HdDataFormat.ScaledUInt16:
                    arrayItemSize = sizeof(ushort);
                    break;
                default:
                    throw new System.ArgumentOutOfRangeException();
            }

            // Polar arrays, times 2 for (Amplitude + Phase)
            var xConfiguration = (XmxFullSpectrumDataEntity)dataEntity;
            // Each spectrum has LineCount + 1 points, each with an amplitude and a phase value.
            // Example: 400 lines give 802 values, so in Float format one spectrum takes 4 + 802 ×
            // 4 = 3212 bytes (including the int length prefix) and both together take 6424 bytes.
            var xSpectrumArraySize = (xConfiguration.XSpectrum.LineCount + 1) * 2;
            var ySpectrumArraySize = (xConfiguration.YSpectrum.LineCount + 1) * 2;

            this._itemVariableSize =
                    sizeof(int) + xSpectrumArraySize * arrayItemSize // X scaled array
                    + sizeof(int) + ySpectrumArraySize * arrayItemSize // Y scaled array
                ;
        }
    }
}
