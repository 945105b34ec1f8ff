using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcOrbitDataFilesWriter : HdDataFilesWriter
    {
        private long _currentVariableSizeDataFilePosition;
        private IHdDataFileOptions _dataFileOptionsToUse;

        protected override bool HasVariableDataFileSize { get; } = XmcOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmcOrbitDataFileDefinition.FileDefinition;

        public XmcOrbitDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
        {
            _dataFileOptionsToUse = DataFileOptions.Clone();

            if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
            {
                var configuration = (IOrbitDataEntity)dataEntity;
                _dataFileOptionsToUse.ScaleRange.SetRange(
                    Math.Min(configuration.XMinFullDisplayValue.ConvertToReference().Value, configuration.YMinFullDisplayValue.ConvertToReference().Value),
                    Math.Max(configuration.XMaxFullDisplayValue.ConvertToReference().Value, configuration.YMaxFullDisplayValue.ConvertToReference().Value), true);
            }

            XmcOrbitDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse);
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            var orbit = (XmcOrbitDataItem)dataItem;
            var waveform = orbit.XWaveformDataItem;

            writtenByteInStandardFile = XmcOrbitDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, currentFileWriter.VariableSizeDataBinaryWriter,
                _dataFileOptionsToUse, orbit.TimeStamp, waveform.AmplitudeValues, orbit.YWaveformDataItem.AmplitudeValues,
                (int)waveform.SamplingSettings.Mode, waveform.SamplingSettings.Bandwidth, waveform.IsSpeedAvailable, waveform.StartSpeed, waveform.EndSpeed,
                waveform.StartDeltaTime.Ticks, waveform.EndDeltaTime.Ticks, waveform.StartSamplingFrequency, waveform.EndSamplingFrequency, waveform.StartDcValue, waveform.EndDcValue,
                waveform.StartCmvValue, waveform.EndCmvValue, waveform.PointCountPerRotation, (uint)waveform.Flags, (uint)orbit.YWaveformDataItem.Flags,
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
            var valueSize = DataFileOptions.DataFormat switch
            {
                HdDataFormat.Float => sizeof(float),
                HdDataFormat.ScaledUInt16 => sizeof(ushort),
                _ => throw new ArgumentOutOfRangeException()
            };

            var orbit = (XmcOrbitDataItem)dataItem;
            return 2 * sizeof(int) + (orbit.XWaveformDataItem.PointCount + orbit.YWaveformDataItem.PointCount) * valueSize;
        }
    }
}
