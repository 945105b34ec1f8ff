/*
 * Writes dms full spectrum items to hd data files. Each item becomes a fixed row in the standard
 * file plus its X and Y value arrays in the variable size data file, and the row records where
 * those arrays start. WriteHeaderAdditionalPart runs first: it settles the options every later
 * Write uses and computes the per-item variable size. HandleFilesOpened seeds the running
 * variable-file offset, and each Write advances it by the bytes it wrote.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

internal class DmsFullSpectrumDataFilesWriter : HdDataFilesWriter
{
    /// <summary>
    /// Offset in the variable size data file where the next item's arrays begin; it is passed into
    /// the row and then advanced.
    /// </summary>
    private long _currentVariableSizeDataFilePosition;
    /// <summary>
    /// Bytes one item takes in the variable size data file; 0 means not yet computed.
    /// </summary>
    private int _itemVariableSize;
    /// <summary>
    /// Set only by WriteHeaderAdditionalPart, so Write depends on that call having run first.
    /// </summary>
    private IHdDataFileOptions _dataFileOptionsToUse = null!;

    protected override bool HasVariableDataFileSize { get; } = DmsFullSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    protected override IHdDataFileDefinition FileDefinition { get; } = DmsFullSpectrumDataFileDefinition.FileDefinition;

    public DmsFullSpectrumDataFilesWriter(
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IHdDataFilesMapping filesMapping,
        DataEntityCacheGroup dataEntityCacheGroup,
        Guid dataEntityId,
        IHdDataFileOptions dataFileOptions,
        FileNamesGetter fileNamesGetter)
        : base(
            filesArchive,
            filesLock,
            filesMapping,
            dataEntityCacheGroup,
            dataEntityId,
            dataFileOptions,
            fileNamesGetter) { }

    protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
    {
        _dataFileOptionsToUse = this.DataFileOptions.Clone();
        // ScaledUInt16 needs a valid min/max range; when none is configured, the entity's full
        // display range, converted to its reference unit, is used instead.
        if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
        {
            var typedDataEntity = (IFullSpectrumDataEntity)dataEntity;
            float min = typedDataEntity.MinFullDisplayValue.ConvertToReference().Value;
            var max = typedDataEntity.MaxFullDisplayValue.ConvertToReference().Value;

            _dataFileOptionsToUse.ScaleRange.SetRange(min, max);
        }

        // The header records the format and range settled above.
        DmsSpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse);
        this.InitializeItemVariableSize(dataEntity);
    }

    protected override void Write(
        IHdDataFileWriter currentFileWriter,
        ILantariaDataItem dataItem,
        out int writtenByteInStandardFile,
        out int writtenByteInVariableSizeDataFile)
    {
        var typedDataItem = (DmsFullSpectrumDataItem)dataItem;
        // Items are accepted only when both the X and Y vectors carry phase.
        if (!typedDataItem.XSpectrumDataItem.HasPhase || !typedDataItem.YSpectrumDataItem.HasPhase)
        {
            throw new NotSupportedException("Phase must be present in both vectors");
        }

        HdHelper.EncodePolarValuesArrayToFloatArray(typedDataItem.XSpectrumDataItem.RawValue, out var xValues);
        HdHelper.EncodePolarValuesArrayToFloatArray(typedDataItem.YSpectrumDataItem.RawValue, out var yValues);
        // Without sampling settings the row stores mode 0 and a NaN bandwidth.
        var samplingMode = (int?)typedDataItem.SamplingSettings?.Mode ?? 0;
        var bandwidth = typedDataItem.SamplingSettings?.Bandwidth ?? float.NaN;
        // Speed, time, sampling frequency, DC and CMV fields come only from the X vector; the Y
        // vector supplies just its values and flags.
        writtenByteInStandardFile = DmsFullSpectrumDataFileRowWriter.Serialize(
            currentFileWriter.BinaryWriter,
            currentFileWriter.VariableSizeDataBinaryWriter,
            _dataFileOptionsToUse,
            typedDataItem.TimeStamp,
            xValues,
            yValues,
            typedDataItem.XSpectrumDataItem.SourceWaveformSize,
            samplingMode,
            bandwidth,
            typedDataItem.IsSpeedAvailable,
            typedDataItem.XSpectrumDataItem.StartSpeed,
            typedDataItem.XSpectrumDataItem.EndSpeed,
            typedDataItem.XSpectrumDataItem.StartDeltaTime.Ticks,
            typedDataItem.XSpectrumDataItem.EndDeltaTime.Ticks,
            typedDataItem.XSpectrumDataItem.StartSamplingFrequency,
            typedDataItem.XSpectrumDataItem.EndSamplingFrequency,
            typedDataItem.XSpectrumDataItem.StartDcValue,
            typedDataItem.XSpectrumDataItem.EndDcValue,
            typedDataItem.XSpectrumDataItem.StartCmvValue,
            typedDataItem.XSpectrumDataItem.EndCmvValue,
            typedDataItem.XSpectrumDataItem.PointCountPerRotation,
            (uint)typedDataItem.XSpectrumDataItem.Flags,
            (uint)typedDataItem.YSpectrumDataItem.Flags,
            _currentVariableSizeDataFilePosition,
            out var vsdfwb);
        writtenByteInVariableSizeDataFile = vsdfwb;
        _currentVariableSizeDataFilePosition += vsdfwb;
    }

    protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
    {
        base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);

        // Re-seed from the real variable file position so that row offsets stay correct when a
        // file is opened at a non-zero position.
        _currentVariableSizeDataFilePosition = currentPositionInVariableFile;
    }

    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        // Computed from the item's configuration when WriteHeaderAdditionalPart has not run yet.
        if (_itemVariableSize == 0)
        {
            this.InitializeItemVariableSize(dataItem.Configuration);
        }

        return _itemVariableSize;
    }

    /// <summary>Initializes the item variable size.</summary>
    /// <param name="dataEntity">The data entity.</param>
    private void InitializeItemVariableSize(IDataEntity dataEntity)
    {
        int itemSamplingCount, lineCount, pointCount, scaleTypeSize;
        // Any format other than Float or ScaledUInt16 throws.
        switch (this.DataFileOptions.DataFormat)
        {
            case HdDataFormat.Float:
                scaleTypeSize = sizeof(float);
                break;

            case HdDataFormat.ScaledUInt16:
                scaleTypeSize = sizeof(UInt16);
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }

        var typedDataEntity = (IDmsFullSpectrumDataEntity)dataEntity;
        lineCount = typedDataEntity.XSpectrum.LineCount + 1;
        pointCount = typedDataEntity.YSpectrum.LineCount + 1;

        itemSamplingCount = 2; // 2 values per point
        lineCount *= itemSamplingCount;
        pointCount *= itemSamplingCount;

        // Each array is an int length followed by its values. For example, X and Y LineCount 400
        // as Float give 4 + 802*4 + 4 + 802*4 = 6424 bytes, and 3216 as ScaledUInt16.
        _itemVariableSize = sizeof(int) + lineCount * scaleTypeSize + sizeof(int) + pointCount * scaleTypeSize;
    }
}
