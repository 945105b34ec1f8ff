/*
 * Writes orbit data items to HD data files. Each item becomes one fixed-size row in the standard
 * file plus an X and a Y waveform block in a variable-size data file. When the header is written,
 * the options are cloned and, for ScaledUInt16 data without a valid range, given a scale range
 * taken from the entity's display limits. Every row is then serialized with that clone. The writer
 * keeps a running offset into the variable-size file. That offset is reset from the base class
 * when files open and grows by the bytes written for each row, and every row stores it so the
 * reader can find its waveforms.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    [SuppressMessage("ReSharper", "StringLiteralTypo")]
    internal class OrbitDataFileWriter : HdDataFilesWriter
    {
        #region Initialization

        /// <summary>
        /// The position where the next item's waveforms start in the variable-size file, written
        /// into the row as the link to them. It must match the real stream position, so
        /// HandleFilesOpened sets it and Write advances it.
        /// </summary>
        private long _currentVariableSizeDataFilePosition;

        public OrbitDataFileWriter(IFilesArchive filesArchive, IFilesLock filesLock,
            IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions,
            FileNamesGetter fileNamesGetter)
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override bool HasVariableDataFileSize { get; } = XmxOrbitDataFileDefinition.FileDefinition.FileContentIdentifier
            .NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmxOrbitDataFileDefinition.FileDefinition;

        #endregion

        #region Behaviors

        /// <summary>
        /// Stays null until WriteHeaderAdditionalPart runs, and Write passes it to the row
        /// serializer. This means a header must be written before any row.
        /// </summary>
        private IHdDataFileOptions _dataFileOptionsToUse;

        protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
        {
            // Working on a clone means that filling in the scale range below does not change the
            // shared DataFileOptions.
            _dataFileOptionsToUse = DataFileOptions.Clone();

            if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
            {
                var orbitDataEntity = (IOrbitDataEntity) dataEntity;

                // The range covers both axes, with the values converted to the reference unit
                // first. For example, X limits of -10 to 10 and Y limits of -8 to 12 give a range
                // from -10 to 12. The same range is used for scaling both waveforms.
                _dataFileOptionsToUse.ScaleRange.SetRange(
                    Math.Min(orbitDataEntity.XMinFullDisplayValue.ConvertToReference().Value,
                        orbitDataEntity.YMinFullDisplayValue.ConvertToReference().Value),
                    Math.Max(orbitDataEntity.XMaxFullDisplayValue.ConvertToReference().Value,
                        orbitDataEntity.YMaxFullDisplayValue.ConvertToReference().Value),
                    true);
            }

            XmxOrbitDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse);
            // Computes the per-item variable-size length from the entity as soon as the header is
            // written.
            InitializeItemVariableSize(dataEntity);
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            // Any item type other than XmxOrbitDataItem makes this cast throw.
            var dataItemOrbit = (XmxOrbitDataItem) dataItem;

            // The speed, delta times (stored as ticks), sampling frequencies, DC, CMV and points
            // per rotation all come from the X waveform only. The Y waveform adds just its values
            // and flags. For ScaledUInt16 data, the row writer ORs 0x10000000u into an axis's
            // flags when its scaling reports a value clipped up.
            writtenByteInStandardFile = XmxOrbitDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter,
                currentFileWriter.VariableSizeDataBinaryWriter, _dataFileOptionsToUse,
                dataItemOrbit.TimeStamp, dataItemOrbit.XMeasuredValues, dataItemOrbit.YMeasuredValues,
                (int) dataItemOrbit.SamplingSettings.Mode, dataItemOrbit.SamplingSettings.Bandwidth, dataItemOrbit.IsSpeedAvailable,
                dataItemOrbit.XWaveformDataItem.StartSpeed, dataItemOrbit.XWaveformDataItem.EndSpeed, dataItemOrbit.XWaveformDataItem.StartDeltaTime.Ticks,
                dataItemOrbit.XWaveformDataItem.EndDeltaTime.Ticks,
                dataItemOrbit.XWaveformDataItem.StartSamplingFrequency, dataItemOrbit.XWaveformDataItem.EndSamplingFrequency,
                dataItemOrbit.XWaveformDataItem.StartDcValue, dataItemOrbit.XWaveformDataItem.EndDcValue,
                dataItemOrbit.XWaveformDataItem.StartCmvValue, dataItemOrbit.XWaveformDataItem.EndCmvValue,
                dataItemOrbit.XWaveformDataItem.PointCountPerRotation,
                (uint)dataItemOrbit.XWaveformDataItem.Flags, (uint)dataItemOrbit.YWaveformDataItem.Flags,
                _currentVariableSizeDataFilePosition, out writtenByteInVariableSizeDataFile);

            // Adds the bytes written for both waveforms to the offset, so that the next row points
            // just past this item's data.
            _currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFile;
        }

        protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
        {
            base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);
            // Takes the variable-size file position reported when files open, so that rows written
            // after reopening an existing file point to the correct offsets.
            _currentVariableSizeDataFilePosition = currentPositionInVariableFile;
        }

        #endregion

        #region VariableSizeData

        /// <summary>
        /// Cached byte count for one item's waveforms. A value of 0 means it has not been computed
        /// yet.
        /// </summary>
        private int _itemVariableSize;

        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            // When no header has been written in this writer yet, the size is worked out lazily
            // from the item's own configuration.
            if (_itemVariableSize == 0)
            {
                InitializeItemVariableSize(dataItem.Configuration);
            }

            return _itemVariableSize;
        }

        private void InitializeItemVariableSize(IDataEntity dataEntity)
        {
            int singleValueSize;

            // The format is read from DataFileOptions and not from the clone. This gives the same
            // result, because cloning keeps the data format.
            switch (DataFileOptions.DataFormat)
            {
                case HdDataFormat.Float:
                    singleValueSize = 4;
                    break;

                case HdDataFormat.ScaledUInt16:
                    singleValueSize = 2;
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Each waveform takes a fixed 4 bytes plus PointCount values. For example, with 1024
            // points, ScaledUInt16 gives 4 + 1024 × 2 = 2052 bytes per axis, or 4104 for the item.
            // Float gives 4100 per axis, or 8200.
            var waveformDataSize = 4 + ((IOrbitDataEntity) dataEntity).PointCount * singleValueSize;

            _itemVariableSize = 2 * waveformDataSize;
        }

        #endregion
    }
}
