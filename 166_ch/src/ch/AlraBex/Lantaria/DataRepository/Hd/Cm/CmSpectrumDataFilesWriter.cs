/*
 * Writes spectrum items as rows in a standard data file plus data in a variable-size data file.
 * The header step clones the configured options and, for scaled storage with no valid range, fills
 * the range from the entity's display limits. It writes those options and computes the per-item
 * variable size. Each Write passes the item to the row writer with both binary writers, the same
 * options and the current variable-file offset, then advances that offset. HandleFilesOpened
 * reloads the offset from the opened variable file.
 */
using System;
using System.IO;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Cm;
using ch.AlraBex.Lantaria.Data.Cm;
using ch.AlraBex.Lantaria.DataRepository.Cm;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm;

internal class CmSpectrumDataFilesWriter : HdDataFilesWriter
{
    /// <summary>
    /// Offset in the variable-size file where the next item's data starts. It is passed into every
    /// row serialization and advanced by the bytes each Write reports.
    /// </summary>
    private long m_currentVariableSizeDataFilePosition;

    /// <summary>
    /// Bytes one item takes in the variable-size file. Zero means it has not been computed yet,
    /// which GetItemVariableSize checks.
    /// </summary>
    private int m_itemVariableSize;

    private IHdDataFileOptions m_dataFileOptionsToUse;

    protected override bool HasVariableDataFileSize { get; } = CmSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    protected override IHdDataFileDefinition FileDefinition { get; } = CmSpectrumDataFileDefinition.FileDefinition;

    public CmSpectrumDataFilesWriter(
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IHdDataFilesMapping filesMapping,
        DataEntityCacheGroup dataEntityCacheGroup,
        Guid dataEntityId,
        IHdDataFileOptions dataFileOptions,
        FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
    {
        // Working on a clone leaves DataFileOptions untouched when the scale range is filled in
        // below, and every row is later written with this same copy.
        m_dataFileOptionsToUse = DataFileOptions.Clone();
        // Scaled 16-bit storage needs a range. When none is valid, the entity's full display
        // minimum and maximum, converted to the reference unit, become the range.
        if (m_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && m_dataFileOptionsToUse.ScaleRange.IsValid == false)
        {
            ISpectrumDataEntity spectrumDataEntity = (ISpectrumDataEntity)dataEntity;
            float minValue = spectrumDataEntity.MinFullDisplayValue.ConvertToReference().Value;
            float maxValue = spectrumDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
            m_dataFileOptionsToUse.ScaleRange.SetRange(minValue, maxValue, true);
        }

        CmSpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, m_dataFileOptionsToUse);

        InitializeItemVariableSize(dataEntity);
    }

    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        var item = (CmSpectrumDataItem)dataItem;
        // Without sampling settings, the mode is written as 0 and the bandwidth and rate as NaN.
        var descriptiveStatisticMode = item.SamplingSettings == null ? 0 : (int)item.SamplingSettings.Mode;
        var bandwidth = item.SamplingSettings?.Bandwidth ?? float.NaN;
        var sampleRate = item.SamplingSettings?.Rate ?? float.NaN;
        writtenByteInStandardFile = CmSpectrumDataFileRowWriter.Serialize(
            currentFileWriter.BinaryWriter,
            currentFileWriter.VariableSizeDataBinaryWriter,
            m_dataFileOptionsToUse,
            item.TimeStamp,
            item.Value,
            descriptiveStatisticMode,
            bandwidth,
            sampleRate,
            item.IsSpeedAvailable,
            item.Speed,
            (uint)item.Flags,
            m_currentVariableSizeDataFilePosition,
            out var writtenByteInVariableSizeDataFile2);

        writtenByteInVariableSizeDataFile = writtenByteInVariableSizeDataFile2;
        // Each row gets the offset that was current before it, so the next item starts right after
        // this one's variable data.
        m_currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFile2;
    }

    protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
    {
        base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);

        // After files are opened, numbering continues from the variable file's current position
        // rather than from zero.
        m_currentVariableSizeDataFilePosition = currentPositionInVariableFile;
    }

    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        // If no size has been computed yet, it is derived from the item's own configuration.
        if (m_itemVariableSize == 0)
        {
            InitializeItemVariableSize(dataItem.Configuration);
        }

        return m_itemVariableSize;
    }

    private void InitializeItemVariableSize(IDataEntity dataEntity)
    {
        int pointSize;
        switch (DataFileOptions.DataFormat)
        {
            case HdDataFormat.Float:
                pointSize = sizeof(float);
                break;
            case HdDataFormat.ScaledUInt16:
                pointSize = sizeof(Int16);
                break;
            default:
                // Only Float and ScaledUInt16 have a point size, so any other format throws.
                throw new ArgumentOutOfRangeException();
        }

        // An int followed by LineCount + 1 points. Example: 512 lines as ScaledUInt16 give 4 + 513
        // × 2 = 1030 bytes, and as Float 4 + 513 × 4 = 2056 bytes.
        m_itemVariableSize =
            sizeof(int)
            + (((ISpectrumDataEntity)dataEntity).LineCount + 1) * pointSize;
    }
}
