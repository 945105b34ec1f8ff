/*
 * Writes spectrum items into a standard data file of fixed-size rows plus a variable-size data
 * file holding each item's amplitude array. WriteHeaderAdditionalPart must run before any Write,
 * because it sets the options rows are encoded with, filling in a scale range from the entity when
 * needed, and computes the per-item variable size. Each Write appends the amplitude data, records
 * in the row where that data started, and advances _currentVariableSizeDataFilePosition.
 * HandleFilesOpened resets that position when files are opened, so new rows point past existing
 * data.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation;
using ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataFormat;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Demodulation.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Demodulation.DataFile;

internal class SpectrumDataFilesWriter(
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IHdDataFilesMapping filesMapping,
        DataEntityCacheGroup dataEntityCacheGroup,
        Guid dataEntityId,
        IHdDataFileOptions dataFileOptions,
        HdDataFilesWriter.FileNamesGetter fileNamesGetter)
        : HdDataFilesWriter(
                        filesArchive,
                        filesLock,
                        filesMapping,
                        dataEntityCacheGroup,
                        dataEntityId,
                        dataFileOptions,
                        fileNamesGetter)
{
    /// <summary>
    /// Offset in the variable-size file where the next item's amplitude data will start; it is
    /// stored in each row so the reader can seek to it.
    /// </summary>
    private long _currentVariableSizeDataFilePosition = 0;

    /// <summary>
    /// Bytes one item takes in the variable-size file; zero means the size has not been computed
    /// yet.
    /// </summary>
    private int _itemVariableSize;

    /// <summary>
    /// Options actually used for encoding; null until the header has been written.
    /// </summary>
    private IHdDataFileOptions? _dataFileOptionsToUse;

    protected override bool HasVariableDataFileSize { get; } =
            SpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    protected override IHdDataFileDefinition FileDefinition { get; } = SpectrumDataFileDefinition.FileDefinition;

    protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
    {
        _dataFileOptionsToUse = DataFileOptions.Clone();

        // A ScaledUInt16 file needs a range to map values into. Without a valid configured range,
        // the entity's full display range, converted to reference units, is used and written to
        // the header for the reader.
        if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16
                && !_dataFileOptionsToUse.ScaleRange.IsValid)
        {
            var spectrumDataEntity = (ISpectrumDataEntity)dataEntity;
            float minValue = spectrumDataEntity.MinFullDisplayValue.ConvertToReference().Value;
            float maxValue = spectrumDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
            _dataFileOptionsToUse.ScaleRange.SetRange(minValue, maxValue, true);
        }

        SpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse);

        InitializeItemVariableSize(dataEntity);
    }

    protected override void Write(
            IHdDataFileWriter currentFileWriter,
            ILantariaDataItem dataItem,
            out int writtenByteInStandardFile,
            out int writtenByteInVariableSizeDataFile)
    {
        // Any other item type throws InvalidCastException here.
        var spectrumDataItem = (DemodulationSpectrumDataItem)dataItem;

        // Missing sampling settings are stored as mode 0 with NaN bandwidth and rate.
        writtenByteInStandardFile = SpectrumDataFileRowWriter.Serialize(
                currentFileWriter.BinaryWriter,
                currentFileWriter.VariableSizeDataBinaryWriter,
                _dataFileOptionsToUse,
                spectrumDataItem.TimeStamp,
                spectrumDataItem.AmplitudeValues,
                (int?)spectrumDataItem.SamplingSettings?.Mode ?? 0,
                spectrumDataItem.SamplingSettings?.Bandwidth ?? float.NaN,
                spectrumDataItem.SamplingSettings?.Rate ?? float.NaN,
                spectrumDataItem.IsSpeedAvailable,
                spectrumDataItem.StartSpeed,
                spectrumDataItem.EndSpeed,
                (uint)spectrumDataItem.DataFlags,
                _currentVariableSizeDataFilePosition,
                out int sizeOfWrittenVariableSizeData);

        writtenByteInVariableSizeDataFile = sizeOfWrittenVariableSizeData;

        _currentVariableSizeDataFilePosition += sizeOfWrittenVariableSizeData;
    }

    protected override void HandleFilesOpened(
            long currentPositionInFile,
            long currentPositionInVariableFile)
    {
        base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);

        _currentVariableSizeDataFilePosition = currentPositionInVariableFile;
    }

    /// <summary>
    /// Computes the size lazily from the item's configuration if the header step has not done so
    /// yet.
    /// </summary>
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
        int itemSize;

        switch (DataFileOptions.DataFormat)
        {
            case HdDataFormat.Float:
                itemSize = sizeof(float);
                break;
            case HdDataFormat.ScaledUInt16:
                itemSize = sizeof(ushort);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        // A length int plus LineCount + 1 values. For example, LineCount 400 gives 4 + 401 * 2 =
        // 806 bytes in ScaledUInt16 and 4 + 401 * 4 = 1608 bytes in Float.
        _itemVariableSize = sizeof(int) + (((ISpectrumDataEntity)dataEntity).LineCount + 1) * itemSize;
    }
}
