/*
 * Writes DMS waveform data through the shared files-writer base class, using the waveform file
 * definition and a row writer that keeps per-entity state for this writer's lifetime. When the
 * header is written, it prepares the options that both the header and every row use. For
 * ScaledUInt16 with an invalid scale range, that range is filled from the entity's full display
 * limits. Each write computes waveform statistics and the times of the minimum and maximum, hands
 * everything to the row writer, and advances a tracked offset into the variable-size file by the
 * bytes actually written. The offset is reseeded whenever the files are opened.
 */
using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
    /// <summary> The DMS waveform data files writer. </summary>
    internal class DmsWaveformDataFileWriter : HdDataFilesWriter
    {
        #region properties

        protected override IHdDataFileDefinition FileDefinition => DmsWaveformDataFileDefinition.FileDefinition;

        /// <summary>
        /// One row writer per file writer, so overlap trimming compares against waveforms written
        /// through this instance only.
        /// </summary>
        private readonly DmsWaveformDataFileRowWriter _fileRowWriter = new DmsWaveformDataFileRowWriter();

        protected override bool HasVariableDataFileSize { get; } = DmsDataRepositoryContentIdentifierProvider.DmsWaveformDataRepositoryContentIdentifier.NeedVariableSizeDataFile;
        #endregion

        #region field(s)

        /// <summary>
        /// Offset where the next sample array is appended; set in HandleFilesOpened and advanced
        /// after each write.
        /// </summary>
        private long _currentVariableSizeDataFilePosition;
        /// <summary>
        /// Full byte size of one item's samples; zero means not yet computed.
        /// </summary>
        private int _itemVariableSize;
        /// <summary>
        /// Stays null until WriteHeaderAdditionalPart runs; Write passes it to the row writer,
        /// which reads its data format, so the header must be written before any row.
        /// </summary>
        private IHdDataFileOptions _dataFileOptionsToUse;
        #endregion

        public DmsWaveformDataFileWriter(IFilesArchive filesArchive,
                                         IFilesLock filesLock,
                                         IHdDataFilesMapping filesMapping,
                                         DataEntityCacheGroup dataEntityCacheGroup,
                                         Guid dataEntityId,
                                         IHdDataFileOptions dataFileOptions,
                                         FileNamesGetter fileNamesGetter)
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
        {
            // The options are cloned, and any missing scale range is set on the clone. The header
            // and all rows then use the clone rather than DataFileOptions.
            _dataFileOptionsToUse = DataFileOptions.Clone();
            if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 &&
                !_dataFileOptionsToUse.ScaleRange.IsValid)
            {
                var waveformDataEntity = (IWaveformDataEntity)dataEntity;

                // Display limits are converted to reference units before becoming the scale range
                // for ScaledUInt16 encoding.
                float rangeMin = waveformDataEntity.MinFullDisplayValue.ConvertToReference().Value;
                float rangeMax = waveformDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
                _dataFileOptionsToUse.ScaleRange.SetRange(rangeMin, rangeMax, true);
            }

            DmsWaveformDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse, dataEntity);
            // Computes the item size from the same entity the header was written for.
            InitializeItemVariableSize(dataEntity);
        }
        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            var waveformDataItem = (DmsWaveformDataItem)dataItem;

            HdHelper.ComputeWaveformStatisticsValues(waveformDataItem.AmplitudeValues,
                                                     out float peakToPeakAmplitude,
                                                     out int indexOfMinimumAmplitudeValue,
                                                     out float minimumValue,
                                                     out int indexOfMaximumAmplitudeValue,
                                                     out double meanValue,
                                                     out double stdDeviation);

            DateTime timeOfMinimumValue, timeOfMaximumValue;

            // When no step time can be derived from the sampling settings, both the minimum and
            // maximum times fall back to the waveform's own timestamp.
            if (LantariaMath.TryGetStepTimeValue(waveformDataItem.SamplingSettings, out float stepValue))
            {
                timeOfMinimumValue = HdHelper.ComputeWaveformTimeValue(waveformDataItem.TimeStamp, waveformDataItem.EndDeltaTime, waveformDataItem.PointCount, indexOfMinimumAmplitudeValue, stepValue);

                timeOfMaximumValue = HdHelper.ComputeWaveformTimeValue(waveformDataItem.TimeStamp, waveformDataItem.EndDeltaTime, waveformDataItem.PointCount, indexOfMaximumAmplitudeValue, stepValue);
            }
            else
            {
                timeOfMinimumValue = waveformDataItem.TimeStamp;
                timeOfMaximumValue = waveformDataItem.TimeStamp;
            }

            // Receives the row writer's fixed row size, or 0 when every value overlapped the
            // previous waveform and no row was written.
            writtenByteInStandardFile
                = _fileRowWriter.Serialize(
                    currentFileWriter.BinaryWriter,
                    currentFileWriter.VariableSizeDataBinaryWriter,
                    _dataFileOptionsToUse,
                    waveformDataItem.Configuration,
                    waveformDataItem.TimeStamp,
                    waveformDataItem.AmplitudeValues,
                    (int)waveformDataItem.SamplingSettings.Mode,
                    waveformDataItem.SamplingSettings.Bandwidth,
                    waveformDataItem.IsSpeedAvailable,
                    waveformDataItem.StartSpeed,
                    waveformDataItem.EndSpeed,
                    waveformDataItem.StartDeltaTime.Ticks,
                    waveformDataItem.EndDeltaTime.Ticks,
                    waveformDataItem.StartSamplingFrequency,
                    waveformDataItem.EndSamplingFrequency,
                    waveformDataItem.StartDcValue,
                    waveformDataItem.EndDcValue,
                    waveformDataItem.StartCmvValue,
                    waveformDataItem.EndCmvValue,
                    waveformDataItem.PointCountPerRotation,
                    (uint)waveformDataItem.Flags,
                    peakToPeakAmplitude,
                    timeOfMinimumValue,
                    minimumValue,
                    timeOfMaximumValue,
                    (float)meanValue,
                    (float)stdDeviation,
                    waveformDataItem.TachoTimestamp,
                    _currentVariableSizeDataFilePosition,
                    out int sizeOfWrittenVariableSizeData);

            writtenByteInVariableSizeDataFile = sizeOfWrittenVariableSizeData;
            // The offset advances by the bytes actually written, which is less than the full array
            // when overlapping values were skipped, and 0 when the row was dropped.
            _currentVariableSizeDataFilePosition += sizeOfWrittenVariableSizeData;
        }
        protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
        {
            base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);

            // The base class handles the opening first; the tracked offset is then resynced to the
            // variable-size file position reported at opening.
            _currentVariableSizeDataFilePosition = currentPositionInVariableFile;
        }
        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            // Computes the size on first request if the header path has not already done so.
            if (_itemVariableSize == 0)
            {
                InitializeItemVariableSize(dataItem.Configuration);
            }

            return _itemVariableSize;
        }
        /// <summary>
        /// The size uses DataFileOptions' format, not the clone's. Example: 2048 points in
        /// ScaledUInt16 give 2048 × 2 = 4096 bytes; a trimmed row writes less than this.
        /// </summary>
        private void InitializeItemVariableSize(IDataEntity dataEntity)
        {
            int sizeOfEachValue;

            switch (DataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                    sizeOfEachValue = sizeof(float);
                    break;
                case HdDataFormat.ScaledUInt16:
                    sizeOfEachValue = sizeof(UInt16);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            _itemVariableSize = ((IWaveformDataEntity)dataEntity).PointCount * sizeOfEachValue;
        }
    }
}
