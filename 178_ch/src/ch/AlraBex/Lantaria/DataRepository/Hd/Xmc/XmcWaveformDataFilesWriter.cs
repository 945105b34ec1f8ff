/*
 * Writes XMC waveform items as fixed-size rows in a standard data file, with each waveform's
 * amplitudes kept in a companion variable-size file. Writing a file's header sets the options that
 * later rows are serialized with, filling a missing ScaledUInt16 scale range from the entity's
 * full display limits, and computes the amplitude byte size per item. Each Write derives min/max
 * statistics and their timestamps and serializes one row that records where its amplitudes start
 * in the variable file. HandleFilesOpened seeds that offset from the reopened file, and every
 * Write advances it by the bytes it wrote.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc;

internal class XmcWaveformDataFilesWriter : HdDataFilesWriter
{
    /// <summary>
    /// Byte offset in the variable-size file where the next item's amplitudes start; each row
    /// stores it, so it must stay in step with the bytes actually written.
    /// </summary>
    private long _currentVariableSizeDataFilePosition;
    /// <summary>
    /// Amplitude bytes per item; 0 means not yet computed.
    /// </summary>
    private int _itemVariableSize;
    private readonly XmcWaveformDataFileRowWriter _fileRowWriter = new XmcWaveformDataFileRowWriter();
    private IHdDataFileOptions _dataFileOptionsToUse;
    protected override bool HasVariableDataFileSize { get; } = true;
    protected override IHdDataFileDefinition FileDefinition { get; } = XmcWaveformDataFileDefinition.FileDefinition;

    public XmcWaveformDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping,
        DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
        : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
    {
        // Write serializes with these options, so the header must be written before the first row;
        // the scale range below is set on this clone, not on DataFileOptions.
        _dataFileOptionsToUse = DataFileOptions.Clone();

        // A ScaledUInt16 format with no valid configured range takes the entity's full display
        // minimum and maximum, converted to reference units.
        if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
        {
            var configuration = (IWaveformDataEntity)dataEntity;
            var min = configuration.MinFullDisplayValue.ConvertToReference().Value;
            var max = configuration.MaxFullDisplayValue.ConvertToReference().Value;
            _dataFileOptionsToUse.ScaleRange.SetRange(min, max, true);
        }

        XmcWaveformDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse, dataEntity);

        InitializeItemVariableSize(dataEntity);
    }

    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem,
        out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        var waveform = (XmcWaveformDataItem)dataItem;

        // Min and max come with their sample indexes, which are turned into times below; rms
        // values are narrowed to float for the row.
        HdHelper.ComputeWaveformStatisticsValues(waveform.AmplitudeValues, out var min, out var minIndex,
            out var max, out var maxIndex, out var rms, out var rmsLowFrequencies);

        DateTime minTimestamp;
        DateTime maxTimestamp;

        // When a time step can be derived from the sampling settings and speed, each index is
        // mapped to its own time; otherwise both extremes take the waveform's timestamp.
        if (LantariaMath.TryGetStepTimeValue(waveform.SamplingSettings.Mode, waveform.SamplingSettings,
            waveform.Speed, out var step))
        {
            minTimestamp = HdHelper.ComputeWaveformTimeValue(waveform.TimeStamp,
                waveform.EndDeltaTime, waveform.PointCount, minIndex, step);
            maxTimestamp = HdHelper.ComputeWaveformTimeValue(waveform.TimeStamp,
                waveform.EndDeltaTime, waveform.PointCount, maxIndex, step);
        }
        else
        {
            minTimestamp = waveform.TimeStamp;
            maxTimestamp = waveform.TimeStamp;
        }

        writtenByteInStandardFile = _fileRowWriter.Serialize(currentFileWriter.BinaryWriter, currentFileWriter.VariableSizeDataBinaryWriter,
            _dataFileOptionsToUse, waveform.Configuration, waveform.TimeStamp, waveform.AmplitudeValues,
            (int)waveform.SamplingSettings.Mode, waveform.SamplingSettings.Bandwidth, waveform.IsSpeedAvailable, waveform.StartSpeed, waveform.EndSpeed,
            waveform.StartDeltaTime.Ticks, waveform.EndDeltaTime.Ticks, waveform.StartSamplingFrequency, waveform.EndSamplingFrequency, waveform.StartDcValue, waveform.EndDcValue,
            waveform.StartCmvValue, waveform.EndCmvValue, waveform.PointCountPerRotation, (uint)waveform.Flags,
            min, minTimestamp, max, maxTimestamp, (float)rms, (float)rmsLowFrequencies, _currentVariableSizeDataFilePosition, out var writtenByteValueCount);

        writtenByteInVariableSizeDataFile = writtenByteValueCount;
        // Moves the offset past this item's amplitudes so the next row points just after them.
        _currentVariableSizeDataFilePosition += writtenByteValueCount;
    }

    protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
    {
        base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);
        // Resumes at the reopened variable file's position so appended rows don't point at earlier
        // data.
        _currentVariableSizeDataFilePosition = currentPositionInVariableFile;
    }

    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        // Lazy fallback when the size is asked for before a header was written; a PointCount of 0
        // leaves the field at 0, so it is recomputed on every call.
        if (_itemVariableSize == 0)
        {
            InitializeItemVariableSize(dataItem.Configuration);
        }

        return _itemVariableSize;
    }

    private void InitializeItemVariableSize(IDataEntity dataEntity)
    {
        int dataFormatSize;
        // Reads DataFormat from DataFileOptions, not the clone; any format other than Float (4
        // bytes) or ScaledUInt16 (2 bytes) throws. Example: 2048 points give 8192 bytes as Float
        // and 4096 as ScaledUInt16.
        switch (DataFileOptions.DataFormat)
        {
            case HdDataFormat.Float:
                dataFormatSize = 4;
                break;
            case HdDataFormat.ScaledUInt16:
                dataFormatSize = 2;
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        _itemVariableSize = ((IWaveformDataEntity)dataEntity).PointCount * dataFormatSize;
    }
}
