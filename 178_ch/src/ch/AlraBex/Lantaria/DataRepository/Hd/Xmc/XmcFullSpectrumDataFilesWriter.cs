using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    internal class XmcFullSpectrumDataFilesWriter : HdDataFilesWriter
    {
        private long _currentVariableSizeDataFilePosition;
        private IHdDataFileOptions _dataFileOptionsToUse;

        protected override bool HasVariableDataFileSize { get; } = XmcFullSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

        protected override IHdDataFileDefinition FileDefinition { get; } = XmcFullSpectrumDataFileDefinition.FileDefinition;

        public XmcFullSpectrumDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
        {
        }

        protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
        {
            _dataFileOptionsToUse = DataFileOptions.Clone();

            if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
            {
                var configuration = (ISpectrumDataEntity)dataEntity;
                _dataFileOptionsToUse.ScaleRange.SetRange(configuration.MinFullDisplayValue.ConvertToReference().Value, configuration.MaxFullDisplayValue.ConvertToReference().Value, true);
            }

            XmcFullSpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse);
        }

        protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
        {
            var fullSpectrum = (XmcFullSpectrumDataItem)dataItem;
            var spectrum = fullSpectrum.XSpectrumDataItem;

            writtenByteInStandardFile = XmcFullSpectrumDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, currentFileWriter.VariableSizeDataBinaryWriter,
                _dataFileOptionsToUse, fullSpectrum.TimeStamp, spectrum.AmplitudeRawValue, fullSpectrum.YSpectrumDataItem.AmplitudeRawValue,
                (int)spectrum.SamplingSettings.Mode, spectrum.SamplingSettings.Bandwidth, spectrum.IsSpeedAvailable, spectrum.StartSpeed, spectrum.EndSpeed,
                spectrum.StartDeltaTime.Ticks, spectrum.EndDeltaTime.Ticks, spectrum.StartSamplingFrequency, spectrum.EndSamplingFrequency, spectrum.StartDcValue, spectrum.EndDcValue,
                spectrum.StartCmvValue, spectrum.EndCmvValue, spectrum.PointCountPerRotation, (uint)spectrum.Flags, (uint)fullSpectrum.YSpectrumDataItem.Flags,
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

            var fullSpectrum = (XmcFullSpectrumDataItem)dataItem;
            return 2 * sizeof(int) + (fullSpectrum.XSpectrumDataItem.AmplitudeRawValue.Length + fullSpectrum.YSpectrumDataItem.AmplitudeRawValue.Length) * valueSize;
        }
    }
}
