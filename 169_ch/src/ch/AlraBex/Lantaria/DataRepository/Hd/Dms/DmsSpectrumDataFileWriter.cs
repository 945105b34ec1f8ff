using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
/// Writes spectrum rows to the standard file and the amplitude arrays to a separate variable-size
/// file, keeping a running offset into the latter.
/// </summary>
internal class DmsSpectrumDataFileWriter : HdDataFilesWriter
{
    protected override bool HasVariableDataFileSize { get; } = DmsSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    protected override IHdDataFileDefinition FileDefinition { get; } = DmsSpectrumDataFileDefinition.FileDefinition;

    /// <summary>
    /// Offset in the variable-size file where the next spectrum block starts; each row stores it so
    /// the block can be found again on read.
    /// </summary>
    private long _currentVariableSizeDataFilePosition;

    /// <summary>
    /// Cached byte size of one spectrum block; zero means not yet computed.
    /// </summary>
    private int _itemVariableSize;

    private IHdDataFileOptions _dataFileOptionsToUse;

    /// <inheritdoc />
    public DmsSpectrumDataFileWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping,
        dataEntityCacheGroup,
        dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    /// <inheritdoc />
    protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
    {
        // Clone the data file options (because at the end of the recording, we may adjust these values if the entity does not define scale range min and max (see below))
        _dataFileOptionsToUse = DataFileOptions.Clone();

        // With a 2-byte format, values must be scaled into a range; if the options give none, the
        // entity's full display range is used instead.
        if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
        {
            var dataEntityTyped = (ISpectrumDataEntity) dataEntity;
            _dataFileOptionsToUse.ScaleRange.SetRange(dataEntityTyped.MinFullDisplayValue.ConvertToReference().Value, dataEntityTyped.MaxFullDisplayValue.ConvertToReference().Value, true);
        }

        // The header gets the adjusted copy, so the same scale range used for the rows is the one
        // stored with the file.
        DmsSpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse);

        InitializeItemVariableSize(dataEntity);
    }

    /// <inheritdoc />
    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        var spectrumDataItem = (DmsSpectrumDataItem) dataItem;

        float[] amplitudes;

        if (spectrumDataItem.HasPhase)
        {
            // With phase, each polar value becomes two floats, matching the doubled line count in
            // the size calculation.
            HdHelper.EncodePolarValuesArrayToFloatArray(spectrumDataItem.RawValue, out amplitudes);
        }
        else
        {
            amplitudes = spectrumDataItem.AmplitudeValues;
        }

        // Missing sampling settings are stored as mode 0 and a NaN bandwidth rather than failing.
        var mode = (int) (spectrumDataItem.SamplingSettings?.Mode ?? 0);

        var bandwidth = spectrumDataItem.SamplingSettings?.Bandwidth ?? float.NaN;

        writtenByteInStandardFile = DmsSpectrumDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, currentFileWriter.VariableSizeDataBinaryWriter, _dataFileOptionsToUse, spectrumDataItem.TimeStamp, amplitudes, spectrumDataItem.SourceWaveformSize, mode, bandwidth, spectrumDataItem.IsSpeedAvailable,
            spectrumDataItem.StartSpeed, spectrumDataItem.EndSpeed, spectrumDataItem.StartDeltaTime.Ticks, spectrumDataItem.EndDeltaTime.Ticks, spectrumDataItem.StartSamplingFrequency, spectrumDataItem.EndSamplingFrequency, spectrumDataItem.StartDcValue,
            spectrumDataItem.EndDcValue, spectrumDataItem.StartCmvValue, spectrumDataItem.EndCmvValue, spectrumDataItem.PointCountPerRotation, (uint) spectrumDataItem.Flags, _currentVariableSizeDataFilePosition, out var writtenByteInVariableSizeDataFile_int);

        writtenByteInVariableSizeDataFile = writtenByteInVariableSizeDataFile_int;

        // Advanced by what was actually written, so the next row points just past this block.
        _currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFile_int;
    }

    /// <inheritdoc />
    protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
    {
        base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);
        // On reopening an existing file, writing resumes at its end rather than at zero, keeping
        // stored offsets valid.
        _currentVariableSizeDataFilePosition = currentPositionInVariableFile;
    }

    /// <inheritdoc />
    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        // Lazily computed when an item is sized before the header was written.
        if (_itemVariableSize == 0)
        {
            InitializeItemVariableSize(dataItem.Configuration);
        }

        return _itemVariableSize;
    }

    private void InitializeItemVariableSize(IDataEntity dataEntity)
    {
        int valueSize;

        // Uses the configured options, not the adjusted copy; only the format is read here, which
        // the copy does not change.
        switch (DataFileOptions.DataFormat)
        {
            case HdDataFormat.Float:
                valueSize = 4;
                break;
            case HdDataFormat.ScaledUInt16:
                valueSize = 2;
                break;
            default:
                // Only 4-byte and 2-byte formats can be sized; any other format fails here.
                throw new ArgumentOutOfRangeException();
        }

        var spectrumDataEntity = (ISpectrumDataEntity) dataEntity;

        var lineCount = spectrumDataEntity.LineCount;

        if (spectrumDataEntity.HasPhase)
        {
            lineCount *= 2;
        }

        // Four header bytes plus the values, e.g. 400 lines with phase in 2-byte format give 4 +
        // 800 * 2 = 1604 bytes.
        _itemVariableSize = 4 + lineCount * valueSize;
    }
}
