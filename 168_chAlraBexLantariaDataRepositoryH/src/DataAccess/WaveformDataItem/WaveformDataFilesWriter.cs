/*
 * Writes waveform data items into HD data files, where each item becomes one fixed-size row plus a
 * block of samples in a variable-size data file. Writing a file header fixes the options used for
 * all later rows, and a ScaledUInt16 file without a valid range gets one from the entity's full
 * display range. Each Write computes min, max, mean, standard deviation and the times of the
 * extremes, then passes them to a shared row writer. It also advances a running position in the
 * variable-size file, which is reset whenever files are opened.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Demodulation.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataAccess.WaveformDataItem
{
    internal class WaveformDataFilesWriter : HdDataFilesWriter
    {
        #region Overridden Fields

        protected override bool HasVariableDataFileSize { get; } = WaveformDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = WaveformDataFileDefinition.FileDefinition;

        #endregion

        #region Fields

        /// <summary>
        /// One row writer per files writer, so overlap tracking between consecutive waveforms of an
        /// entity persists across all Write calls of this instance.
        /// </summary>
        private readonly WaveformDataFileRowWriter _fileRowWriter = new WaveformDataFileRowWriter();

        /// <summary>
        /// Byte offset where the next item's samples start in the variable-size file. It is set
        /// when files open and advanced by the bytes each Write actually wrote.
        /// </summary>
        private long _currentVariableSizeDataFilePosition;

        /// <summary>
        /// Expected sample bytes per item, equal to point count times bytes per point; 0 means it
        /// has not been computed yet.
        /// </summary>
        private int _itemVariableSize;

        /// <summary>
        /// Options passed to the row writer. They are assigned only in WriteHeaderAdditionalPart,
        /// so Write depends on a header having been written by this instance.
        /// </summary>
        private IHdDataFileOptions _dataFileOptionsToUse;

        #endregion

        #region Constructors

        public WaveformDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        #endregion

        #region Overriden Methods

        /// <inheritdoc />
        protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
        {
            // Any scale range derived below is set on this clone, which the header and every later
            // row then use.
            _dataFileOptionsToUse = DataFileOptions.Clone();
            //Scale data with the display range when no valid persistent range is known
            if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16
                && !_dataFileOptionsToUse.ScaleRange.IsValid)
            {
                // Display limits are converted to the reference unit before becoming the scale
                // range. The cast throws if the entity is not an IWaveformDataEntity.
                var waveformDataEntity = (IWaveformDataEntity)dataEntity;
                var minValue = waveformDataEntity.MinFullDisplayValue.ConvertToReference().Value;
                var maxValue = waveformDataEntity.MaxFullDisplayValue.ConvertToReference().Value;

                _dataFileOptionsToUse.ScaleRange.SetRange(minValue, maxValue, true);
            }

            WaveformDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse, dataEntity);
            InitializeItemVariableSize(dataEntity);
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            var waveformDataItem = (DemodulationWaveformDataItem)dataItem;

            //Compute statistical values.
            HdHelper.ComputeWaveformStatisticsValues(waveformDataItem.AmplitudeValues, out var minValue, out var indexOfMinValue, out var maxValue, out var indexOfMaxValue, out var meanValue, out var stdDeviation);

            DateTime timeOfMinValue, timeOfMaxValue;
            // Without a step time derived from the sampling settings, both extreme times fall back
            // to the waveform's own timestamp.
            if (LantariaMath.TryGetStepTimeValue(waveformDataItem.SamplingSettings, out var stepTimeSpanValue))
            {
                timeOfMinValue = HdHelper.ComputeWaveformTimeValue(waveformDataItem.TimeStamp, TimeSpan.Zero, waveformDataItem.PointCount, indexOfMinValue, stepTimeSpanValue);
                timeOfMaxValue = HdHelper.ComputeWaveformTimeValue(waveformDataItem.TimeStamp, TimeSpan.Zero, waveformDataItem.PointCount, indexOfMaxValue, stepTimeSpanValue);
            }
            else
            {
                timeOfMinValue = waveformDataItem.TimeStamp;
                timeOfMaxValue = waveformDataItem.TimeStamp;
            }

            //Write data
            var samplingMode = (int?)waveformDataItem.SamplingSettings?.Mode ?? 0;
            // Missing sampling settings give NaN bandwidth and rate, and the mode above falls back
            // to 0, so the row writer then does no overlap trimming.
            var samplingBandwidth = waveformDataItem.SamplingSettings?.Bandwidth ?? float.NaN;
            var samplingRate = waveformDataItem.SamplingSettings?.Rate ?? float.NaN;


            writtenByteInStandardFile = _fileRowWriter.Serialize(
                    currentFileWriter.BinaryWriter, currentFileWriter.VariableSizeDataBinaryWriter, _dataFileOptionsToUse, waveformDataItem.Configuration, waveformDataItem.TimeStamp, waveformDataItem.AmplitudeValues,
                    samplingMode, samplingBandwidth, samplingRate,
                    waveformDataItem.IsSpeedAvailable, waveformDataItem.StartSpeed, waveformDataItem.EndSpeed, (uint)waveformDataItem.DataFlags,
                    minValue, timeOfMinValue, maxValue, timeOfMaxValue, (float)meanValue, (float)stdDeviation,
                    _currentVariableSizeDataFilePosition, out var writtenByteInVariableSizeDataFile2);
            writtenByteInVariableSizeDataFile = writtenByteInVariableSizeDataFile2;
            // Advancing by the bytes actually written, rather than by the full item size, keeps
            // the offset at the real end of the variable-size data when leading samples were
            // skipped.
            _currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFile2;
        }

        protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
        {
            base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);

            // Resynchronises the running sample offset with the position of the opened
            // variable-size file.
            _currentVariableSizeDataFilePosition = currentPositionInVariableFile;
        }

        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            // Computed lazily from the item's own entity when no header has been written by this
            // instance.
            if (_itemVariableSize == 0)
            {
                InitializeItemVariableSize(dataItem.Configuration);
            }

            return _itemVariableSize;
        }

        private void InitializeItemVariableSize(IDataEntity dataEntity)
        {
            int itemVariableSizePerPoint;
            // Uses the format from DataFileOptions. For 1024 points this gives 4096 bytes as Float
            // and 2048 bytes as ScaledUInt16.
            switch (DataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                    itemVariableSizePerPoint = sizeof(float);
                    break;

                case HdDataFormat.ScaledUInt16:
                    itemVariableSizePerPoint = sizeof(Int16);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            _itemVariableSize = ((IWaveformDataEntity)dataEntity).PointCount * itemVariableSizePerPoint;
        }

        #endregion
    }
}
