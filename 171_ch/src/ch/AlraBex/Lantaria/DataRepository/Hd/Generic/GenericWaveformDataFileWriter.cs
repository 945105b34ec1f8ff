/*
 * Writes generic waveform data items into a fixed-row data file and a separate variable-size data
 * file that holds the amplitude arrays. When the header is written, WriteHeaderAdditionalPart
 * settles the options to use, filling in a scale range for scaled 16-bit data from the entity's
 * display limits, and computes the per-item amplitude size. Each Write computes amplitude
 * statistics and the times of the minimum and maximum, serializes the row with the current
 * variable-file offset, and advances that offset by the bytes written. HandleFilesOpened seeds the
 * offset from the opened file, so new rows point past the amplitude data already stored.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess.FileHeader;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
    internal class GenericWaveformDataFileWriter : HdDataFilesWriter
    {
        protected override IHdDataFileDefinition FileDefinition => GenericWaveformDataFileDefinition.FileDefinition;

        private readonly GenericWaveformDataFileRowWriter _fileRowWriter = new GenericWaveformDataFileRowWriter();

        /// <summary>
        /// Offset in the variable-size data file where the next item's amplitudes go; each row
        /// records it so a reader can locate them, so it must track the real end of that file.
        /// </summary>
        private long _currentVariableSizeDataFilePosition;

        /// <summary>
        /// Bytes of amplitude data per item; zero means not yet computed.
        /// </summary>
        private int _itemVariableSize;

        /// <summary>
        /// Options written to the header and used for every row; assigned in
        /// WriteHeaderAdditionalPart, so Write depends on that having run first.
        /// </summary>
        private IHdDataFileOptions _dataFileOptionsToUse;

        protected override bool HasVariableDataFileSize { get; } =
            GenericWaveformDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        public GenericWaveformDataFileWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping,
            DataEntityCacheGroup dataEntityCacheGroup,
            Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
        {
            // Working on the clone keeps any range filled in below in this field rather than in
            // DataFileOptions.
            _dataFileOptionsToUse = DataFileOptions.Clone();

            // Scaled 16-bit values need a valid min/max to map amplitudes onto; when none is
            // configured, the entity's full display range, converted to reference units, is used.
            // The cast throws for an entity that is not a waveform entity.
            if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
            {
                var waveformDataEntity = (IWaveformDataEntity)dataEntity;

                var minDisplay = waveformDataEntity.MinFullDisplayValue.ConvertToReference();
                var maxDisplay = waveformDataEntity.MaxFullDisplayValue.ConvertToReference();

                _dataFileOptionsToUse.ScaleRange.SetRange(minDisplay.Value, maxDisplay.Value, true);
            }

            GenericWaveformDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse, dataEntity);

            InitializeItemVariableSize(dataEntity);
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem,
            out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            var waveformDataItem = (GenericWaveformDataItem)dataItem;

            // Parameter values
            HdHelper.ComputeWaveformStatisticsValues(waveformDataItem.AmplitudeValues,
                out var overallMinValue, out var indexOverallMinValue,
                out var overallMaxValue, out var indexOverallMaxValue,
                out var statisticValue1, out var statisticValue2);

            DateTime minTimeStamp;
            DateTime maxTimeStamp;

            // With a step time, the min and max timestamps are placed at their sample index along
            // the waveform; without one, both fall back to the item's own timestamp.
            if (LantariaMath.TryGetStepTimeValue(waveformDataItem.SamplingSettings, out var stepTime))
            {
                minTimeStamp = HdHelper.ComputeWaveformTimeValue(waveformDataItem.TimeStamp, TimeSpan.Zero, waveformDataItem.PointCount, indexOverallMinValue, stepTime);
                maxTimeStamp = HdHelper.ComputeWaveformTimeValue(waveformDataItem.TimeStamp, TimeSpan.Zero, waveformDataItem.PointCount, indexOverallMaxValue, stepTime);
            }
            else
            {
                minTimeStamp = waveformDataItem.TimeStamp;
                maxTimeStamp = waveformDataItem.TimeStamp;
            }

            // Returns the bytes written to the standard file; the bytes written to the
            // variable-size file come back through the out argument.
            writtenByteInStandardFile = _fileRowWriter.Serialize(currentFileWriter.BinaryWriter,
                currentFileWriter.VariableSizeDataBinaryWriter, _dataFileOptionsToUse,
                waveformDataItem.Configuration,
                waveformDataItem.TimeStamp,
                waveformDataItem.AmplitudeValues, (int) waveformDataItem.SamplingSettings.Mode,
                waveformDataItem.SamplingSettings.Bandwidth, waveformDataItem.IsSpeedAvailable,
                waveformDataItem.StartSpeed, waveformDataItem.EndSpeed,
                (uint)waveformDataItem.DataFlags,
                overallMinValue,
                minTimeStamp,
                overallMaxValue,
                maxTimeStamp,
                (float)statisticValue1,
                (float)statisticValue2,
                _currentVariableSizeDataFilePosition, out var writtenBytesToDataFile);

            writtenByteInVariableSizeDataFile = writtenBytesToDataFile;

            // For example, an offset of 4096 and 2048 written bytes leave 6144 for the next item.
            _currentVariableSizeDataFilePosition += writtenBytesToDataFile;
        }

        protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
        {
            base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);

            _currentVariableSizeDataFilePosition = currentPositionInVariableFile;
        }

        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            // Computed on demand if the header has not been written yet; an entity with zero
            // points leaves the size at zero, so this check repeats on every call.
            if (_itemVariableSize == 0)
            {
                InitializeItemVariableSize(dataItem.Configuration);
            }

            return _itemVariableSize;
        }

        private void InitializeItemVariableSize(IDataEntity dataEntity)
        {
            var bytesPerAmplitudeValue = 0;

            // Size follows the format: 1024 points take 4096 bytes as Float and 2048 as
            // ScaledUInt16; any other format throws ArgumentOutOfRangeException.
            switch (DataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                {
                    bytesPerAmplitudeValue = 4;

                    break;
                }

                case HdDataFormat.ScaledUInt16:
                {
                    bytesPerAmplitudeValue = 2;

                    break;
                }

                default:
                    throw new ArgumentOutOfRangeException();
            }

            _itemVariableSize = ((IWaveformDataEntity) dataEntity).PointCount * bytesPerAmplitudeValue;
        }
    }
}
