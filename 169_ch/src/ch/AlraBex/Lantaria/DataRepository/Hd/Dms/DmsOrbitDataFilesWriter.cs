/*
 * Writes dms orbit items to hd data files. Each item's X and Y measured values go to the variable
 * size data file, and a fixed row holding the metadata and the offset of those values goes to the
 * standard file. WriteHeaderAdditionalPart must run before Write, because it fixes the options
 * Write uses. HandleFilesOpened and each Write keep the variable-file offset current.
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

internal class DmsOrbitDataFilesWriter : HdDataFilesWriter
{
    /// <summary>
    /// Offset in the variable file where the next item's arrays start; this value is stored in that
    /// item's row.
    /// </summary>
    private long _currentVariableSizeDataFilePosition;
    private int _itemVariableSize;
    /// <summary>
    /// Assigned in WriteHeaderAdditionalPart; until then Serialize would receive null options.
    /// </summary>
    private IHdDataFileOptions _dataFileOptionsToUse = null!;
    
    protected override IHdDataFileDefinition FileDefinition => DmsOrbitDataFileDefinition.FileDefinition;
    protected override bool HasVariableDataFileSize { get; } = DmsOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    public DmsOrbitDataFilesWriter(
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
        // When ScaledUInt16 has no valid configured range, the range is derived from the entity's
        // display limits.
        if (_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !_dataFileOptionsToUse.ScaleRange.IsValid)
        {
            var typedDataEntity = (IOrbitDataEntity)dataEntity;
            // One range must serve both axes, so it spans the lower minimum and the higher
            // maximum. For example, X -50..50 with Y -80..30 gives -80..50.
            var min = Math.Min(
                typedDataEntity.XMinFullDisplayValue.ConvertToReference().Value,
                typedDataEntity.YMinFullDisplayValue.ConvertToReference().Value);
            var max = Math.Max(
                typedDataEntity.XMaxFullDisplayValue.ConvertToReference().Value,
                typedDataEntity.YMaxFullDisplayValue.ConvertToReference().Value);

            _dataFileOptionsToUse.ScaleRange.SetRange(min, max);
        }

        DmsOrbitDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, _dataFileOptionsToUse);

        // The size is computed here so GetItemVariableSize need not derive it per item.
        this.InitializeItemVariableSize(dataEntity);
    }

    protected override void Write(
        IHdDataFileWriter currentFileWriter,
        ILantariaDataItem dataItem,
        out int writtenByteInStandardFile,
        out int writtenByteInVariableSizeDataFile)
    {
        var typedDataItem = (DmsOrbitDataItem)dataItem;

        // Serialize writes the X then the Y array, each with its length, to the variable file. It
        // sets a flag bit on the X or Y flags when the ScaledUInt16 conversion reports
        // out-of-bounds values. It then writes the row with the offset passed here and returns the
        // current version's row size.
        writtenByteInStandardFile = DmsOrbitDataFileRowWriter.Serialize(
            currentFileWriter.BinaryWriter,
            currentFileWriter.VariableSizeDataBinaryWriter,
            _dataFileOptionsToUse,
            typedDataItem.TimeStamp,
            typedDataItem.XMeasuredValues,
            typedDataItem.YMeasuredValues,
            (int)typedDataItem.SamplingSettings.Mode,
            typedDataItem.SamplingSettings.Bandwidth,
            typedDataItem.IsSpeedAvailable,
            typedDataItem.XWaveformDataItem.StartSpeed,
            typedDataItem.XWaveformDataItem.EndSpeed,
            typedDataItem.XWaveformDataItem.StartDeltaTime.Ticks,
            typedDataItem.XWaveformDataItem.EndDeltaTime.Ticks,
            typedDataItem.XWaveformDataItem.StartSamplingFrequency,
            typedDataItem.XWaveformDataItem.EndSamplingFrequency,
            typedDataItem.XWaveformDataItem.StartDcValue,
            typedDataItem.XWaveformDataItem.EndDcValue,
            typedDataItem.XWaveformDataItem.StartCmvValue,
            typedDataItem.XWaveformDataItem.EndCmvValue,
            typedDataItem.XWaveformDataItem.PointCountPerRotation,
            (uint)typedDataItem.XWaveformDataItem.Flags,
            (uint)typedDataItem.YWaveformDataItem.Flags,
            typedDataItem.XWaveformDataItem.TachoTimestamp,
            _currentVariableSizeDataFilePosition,
            out var vsdfwb);
        writtenByteInVariableSizeDataFile = vsdfwb;
        // The next row then points just past this item's arrays.
        _currentVariableSizeDataFilePosition += vsdfwb;
    }

    protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
    {
        base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);

        // Seeded from the actual variable file position so that offsets stay consistent when an
        // existing file is reopened.
        _currentVariableSizeDataFilePosition = currentPositionInVariableFile;
    }

    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        // 0 acts as "not computed"; the size is then taken from the item's configuration.
        if (_itemVariableSize == 0)
        {
            this.InitializeItemVariableSize(dataItem.Configuration);
        }

        return _itemVariableSize;
    }

    private void InitializeItemVariableSize(IDataEntity dataEntity)
    {
        int scaleTypeSize;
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

        var typedDataEntity = (IOrbitDataEntity)dataEntity;
        var pointCount = typedDataEntity.PointCount;
        // Two arrays, each an int length plus PointCount values. For example, 1024 points give 2 *
        // (4 + 4096) = 8200 bytes as Float and 2 * (4 + 2048) = 4104 as ScaledUInt16.
        _itemVariableSize = 2 * (sizeof(int) + pointCount * scaleTypeSize);
    }
}
