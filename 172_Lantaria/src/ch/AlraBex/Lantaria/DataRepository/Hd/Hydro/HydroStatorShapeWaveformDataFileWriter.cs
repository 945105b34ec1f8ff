/*
 * Writes stator-shape waveform items to the main and variable-size files through the shared file
 * writer. When a file header is written, it fixes the scale range to use, falling back to the
 * entity's full display range for ScaledUInt16 when no valid range is set. It also computes the
 * expected variable-size bytes per item from the parent layer's probe count. For each item it
 * derives statistics from the amplitude values, serializes the row through the row writer, and
 * advances a running position in the variable-size file, which HandleFilesOpened resets whenever
 * files are opened.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

internal class HydroStatorShapeWaveformDataFileWriter : HdDataFilesWriter
{
    public HydroStatorShapeWaveformDataFileWriter(
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IHdDataFilesMapping filesMapping,
        DataEntityCacheGroup dataEntityCacheGroup,
        Guid dataEntityId,
        IHdDataFileOptions dataFileOptions,
        FileNamesGetter fileNamesGetter
    ) : base( filesArchive,
        filesLock,
        filesMapping,
        dataEntityCacheGroup,
        dataEntityId,
        dataFileOptions,
        fileNamesGetter ) { }

    /// <summary>
    /// Read from the file definition's content identifier, so the base knows whether to open a
    /// variable-size file.
    /// </summary>
    protected override bool HasVariableDataFileSize { get; } =
        HydroStatorShapeWaveformDataFileDefinition.FileDefinition.FileContentIdentifier
           .NeedVariableSizeDataFile;

    protected override IHdDataFileDefinition FileDefinition { get; } = HydroStatorShapeWaveformDataFileDefinition.FileDefinition;

    /// <summary>
    /// Works on a clone, so filling in the scale range leaves DataFileOptions unchanged; later rows
    /// are serialized with _dataFileOptionsToUse.
    /// </summary>
    protected override void WriteHeaderAdditionalPart( System.IO.BinaryWriter binaryWriter, IDataEntity dataEntity )
    {
        _dataFileOptionsToUse = DataFileOptions.Clone();
        if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 &&
            !_dataFileOptionsToUse.ScaleRange.IsValid )
        {
            // Minimum and maximum come from the entity's full display range converted to reference
            // values; the cast requires a waveform entity.
            var waveformDataEntity = (global::ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IWaveformDataEntity)dataEntity;
            var min = waveformDataEntity.MinFullDisplayValue.ConvertToReference().Value;
            var max = waveformDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
            _dataFileOptionsToUse.ScaleRange.SetRange( min, max, true );
        }

        HydroStatorShapeWaveformDataFileRowWriter.WriteHeaderAdditionalPart( binaryWriter,
            _dataFileOptionsToUse );

        InitializeItemVariableSize( dataEntity );
    }

    /// <summary>
    /// Minimum, maximum, mean and standard deviation are computed from AmplitudeValues and stored
    /// in the row; the other statistics outputs are dropped.
    /// </summary>
    protected override void Write(
        IHdDataFileWriter currentFileWriter,
        ILantariaDataItem dataItem,
        out int writtenByteInStandardFile,
        out int writtenByteInVariableSizeDataFile )
    {
        var hydroWaveformDataItem = (Data.Hydro.HydroStatorShapeWaveformDataItem)dataItem;
        HdHelper.ComputeWaveformStatisticsValues( hydroWaveformDataItem.AmplitudeValues,
            out var minValue,
            out _,
            out var maxValue,
            out _,
            out var avgValue,
            out var stdDeviation );

        // The variable-size position is passed before anything is written, so the row points at
        // the start of this item's record.
        writtenByteInStandardFile = HydroStatorShapeWaveformDataFileRowWriter.Serialize( currentFileWriter.BinaryWriter,
            currentFileWriter.VariableSizeDataBinaryWriter,
            _dataFileOptionsToUse,
            hydroWaveformDataItem.TimeStamp,
            (int)hydroWaveformDataItem.SamplingSettings.Mode,
            hydroWaveformDataItem.SamplingSettings.Bandwidth,
            hydroWaveformDataItem.IsSpeedAvailable,
            hydroWaveformDataItem.Speed,
            (uint)hydroWaveformDataItem.Flags,
            (byte)hydroWaveformDataItem.RotationDirection,
            hydroWaveformDataItem.MinimumGapValue,
            hydroWaveformDataItem.MinimumGapAngle,
            hydroWaveformDataItem.MinimumGapPoleNumber,
            hydroWaveformDataItem.MaximumGapValue,
            hydroWaveformDataItem.MaximumGapAngle,
            hydroWaveformDataItem.MaximumGapPoleNumber,
            hydroWaveformDataItem.AverageGapValue,
            hydroWaveformDataItem.RoundnessValue,
            hydroWaveformDataItem.Eccentricity.Amplitude,
            hydroWaveformDataItem.Eccentricity.Phase,
            hydroWaveformDataItem.Ellipticity.Amplitude,
            hydroWaveformDataItem.Ellipticity.Phase,
            hydroWaveformDataItem.AmplitudeValues,
            hydroWaveformDataItem.ProbeNumbers,
            minValue,
            maxValue,
            (float)avgValue,
            (float)stdDeviation,
            _currentVariableSizeDataFilePosition,
            out var dataSizeInVariableSizeDataFile );

        writtenByteInVariableSizeDataFile = dataSizeInVariableSizeDataFile;
        // Advancing by the bytes just written keeps the next row's stored position correct. For
        // example, starting at 0, a 72-byte record makes the next row point to 72.
        _currentVariableSizeDataFilePosition += dataSizeInVariableSizeDataFile;
    }

    protected override void HandleFilesOpened( long currentPositionInFile, long currentPositionInVariableFile )
    {
        base.HandleFilesOpened( currentPositionInFile, currentPositionInVariableFile );
        // Files may already hold data when opened, so the running position starts from the base's
        // current offset rather than from 0.
        _currentVariableSizeDataFilePosition = currentPositionInVariableFile;
    }

    /// <summary>
    /// A cached size of zero is treated as not yet computed and is then derived from the item's
    /// entity.
    /// </summary>
    protected override int GetItemVariableSize( ILantariaDataItem dataItem )
    {
        if (_itemVariableSize == 0)
        {
            InitializeItemVariableSize( dataItem.Configuration );
        }

        return _itemVariableSize;
    }

    /// <summary>
    /// Expected bytes per item are a 4-byte count, one sample per probe of the parent layer,
    /// another 4-byte count, and one int per probe. For 8 probes, Float gives 4 + 32 + 4 + 32 = 72,
    /// and ScaledUInt16 gives 4 + 16 + 4 + 32 = 56.
    /// </summary>
    private void InitializeItemVariableSize( IDataEntity dataEntity )
    {
        int itemSizeOfData;
        switch (DataFileOptions.DataFormat)
        {
            case HdDataFormat.Float:
            {
                itemSizeOfData = sizeof(float);
                break;
            }
            case HdDataFormat.ScaledUInt16:
            {
                itemSizeOfData = sizeof(short);
                break;
            }
            default:
            {
                throw new ArgumentOutOfRangeException();
            }
        }

        // The casts require a HydroWaveformDataEntity whose parent is a hydro layer; anything else
        // throws InvalidCastException.
        var nbBriletroProbes = ( (Configuration.Hydro.IHydroLayer)((Configuration.Hydro.HydroWaveformDataEntity)dataEntity).Parent ).Probes
           .Count();
        _itemVariableSize = sizeof(int) + nbBriletroProbes * itemSizeOfData + sizeof(int) + nbBriletroProbes * sizeof(int);
    }

    private long _currentVariableSizeDataFilePosition;
    private int _itemVariableSize;
    private IHdDataFileOptions _dataFileOptionsToUse;
}
