using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Mpc4g2;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
    internal class Mpc4g2OrbitDataFilesWriter : HdDataFilesWriter
    {
        private long _currentVariableSizeDataFilePosition;

        private IHdDataFileOptions _dataFileOptionsToUse;

        private int _itemVariableSize;

        public Mpc4g2OrbitDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock,
            IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions,
            FileNamesGetter fileNamesGetter)
            : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override bool HasVariableDataFileSize { get; } = Mpc4g2OrbitDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = Mpc4g2OrbitDataFileDefinition.FileDefinition;

        protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
        {
            _dataFileOptionsToUse = DataFileOptions.Clone();

            if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
            {
                var orbitDataEntity = (IOrbitDataEntity)dataEntity;

                _dataFileOptionsToUse.ScaleRange.SetRange(
                    Math.Min(orbitDataEntity.XMinFullDisplayValue.ConvertToReference().Value,
                        orbitDataEntity.YMinFullDisplayValue.ConvertToReference().Value),
                    Math.Max(orbitDataEntity.XMaxFullDisplayValue.ConvertToReference().Value,
                        orbitDataEntity.YMaxFullDisplayValue.ConvertToReference().Value),
                    true);
            }

            Mpc4g2OrbitDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse);
            InitializeItemVariableSize(dataEntity);
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            var dataItemOrbit = (Mpc4g2OrbitDataItem)dataItem;
            var xWaveform = dataItemOrbit.XWaveformDataItem;

            writtenByteInStandardFile = Mpc4g2OrbitDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter,
                currentFileWriter.VariableSizeDataBinaryWriter, _dataFileOptionsToUse,
                dataItemOrbit.TimeStamp, dataItemOrbit.XMeasuredValues, dataItemOrbit.YMeasuredValues,
                (int)xWaveform.SamplingSettings.Mode, xWaveform.SamplingSettings.Bandwidth, dataItemOrbit.IsSpeedAvailable,
                xWaveform.StartSpeed, xWaveform.EndSpeed, xWaveform.StartDeltaTime.Ticks, xWaveform.EndDeltaTime.Ticks,
                xWaveform.StartSamplingFrequency, xWaveform.EndSamplingFrequency,
                xWaveform.StartDcValue, xWaveform.EndDcValue,
                xWaveform.StartCmvValue, xWaveform.EndCmvValue,
                xWaveform.PointCountPerRotation,
                (uint)xWaveform.Flags, (uint)dataItemOrbit.YWaveformDataItem.Flags,
                xWaveform.TachoTimestamp,
                _currentVariableSizeDataFilePosition, out writtenByteInVariableSizeDataFile);

            _currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFile;
        }

        protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
        {
            base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);
            _currentVariableSizeDataFilePosition = currentPositionInVariableFile;
        }

        protected override int GetItemVariableSize(ILantariaDataItem dataItem)
        {
            if (_itemVariableSize == 0)
            {
                InitializeItemVariableSize(dataItem.Configuration);
            }

            return _itemVariableSize;
        }

        private void InitializeItemVariableSize(IDataEntity dataEntity)
        {
            int singleValueSize;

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

            var waveformDataSize = 4 + ((IOrbitDataEntity)dataEntity).PointCount * singleValueSize;

            _itemVariableSize = 2 * waveformDataSize;
        }
    }
}
