/*
 * Writes spectrum items to a standard row file plus a variable-size data file that holds each
 * item's value array. WriteHeaderAdditionalPart fixes the options for the file and precomputes the
 * variable size per item. Write then serializes each item with those options and advances a
 * running offset into the variable-size file. HandleFilesOpened resets that offset to the position
 * of the file just opened, so the offset passed with each row is where that item's array starts.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Data.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class GenericSpectrumDataFilesWriter : HdDataFilesWriter
{
    public GenericSpectrumDataFilesWriter(
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IHdDataFilesMapping filesMapping,
        DataEntityCacheGroup dataEntityCacheGroup,
        Guid dataEntityId,
        IHdDataFileOptions dataFileOptions,
        FileNamesGetter fileNamesGetter
    )
        : base(
            filesArchive,
            filesLock,
            filesMapping,
            dataEntityCacheGroup,
            dataEntityId,
            dataFileOptions,
            fileNamesGetter
        ) { }

    protected override bool HasVariableDataFileSize { get; } =
        GenericSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    protected override IHdDataFileDefinition FileDefinition { get; } = GenericSpectrumDataFileDefinition.FileDefinition;

    protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
    {
        // Works on a clone, so filling in a scale range here leaves the shared DataFileOptions
        // unchanged. Write depends on this field, so a header must be written before any row.
        m_dataFileOptionsToUse = DataFileOptions.Clone();

        // Scaled 16-bit values need a range. When none is valid, the entity's full display minimum
        // and maximum are used, converted to reference units.
        if (m_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !m_dataFileOptionsToUse.ScaleRange.IsValid)
        {
            var spectrumDataEntity = (GenericSpectrumDataEntity)dataEntity;
            var minValue = spectrumDataEntity.MinFullDisplayValue.ConvertToReference().Value;
            var maxValue = spectrumDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
            m_dataFileOptionsToUse.ScaleRange.SetRange(minValue, maxValue, true);
        }
        GenericSpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, m_dataFileOptionsToUse);
        InitializeItemVariableSize(dataEntity);
    }

    protected override void Write(
        IHdDataFileWriter currentFileWriter,
        ILantariaDataItem dataItem,
        out int writtenByteInStandardFile,
        out int writtenByteInVariableSizeDataFile
    )
    {
        var spectrumItem = (GenericSpectrumDataItem)dataItem;
        float[] values;
        if (spectrumItem.HasPhase)
        {
            // With phase, EncodePolarValuesArrayToFloatArray packs amplitude and phase into one
            // float array; otherwise the amplitude array is written as it is.
            HdHelper.EncodePolarValuesArrayToFloatArray(spectrumItem.PolarValues, out values);
        }
        else
        {
            values = spectrumItem.AmplitudeValues;
        }

        // Items without sampling settings are written with mode 0 and a NaN bandwidth.
        var samplingMode = (int?)spectrumItem.SamplingSettings?.Mode ?? 0;
        var bandwidth = spectrumItem.SamplingSettings?.Bandwidth ?? float.NaN;
        writtenByteInStandardFile = GenericSpectrumDataFileRowWriter.Serialize(
            currentFileWriter.BinaryWriter,
            currentFileWriter.VariableSizeDataBinaryWriter,
            m_dataFileOptionsToUse,
            spectrumItem.TimeStamp,
            spectrumItem.HasPhase,
            values,
            samplingMode,
            bandwidth,
            spectrumItem.IsSpeedAvailable,
            spectrumItem.StartSpeed,
            spectrumItem.EndSpeed,
            (uint)spectrumItem.DataFlags,
            m_currentVariableSizeDataFilePosition,
            out var writtenByteInVariableSizeDataFilePart
        );
        writtenByteInVariableSizeDataFile = writtenByteInVariableSizeDataFilePart;
        // Moves the start offset for the next item past the bytes just written to the
        // variable-size file.
        m_currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFilePart;
    }

    protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
    {
        base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);
        m_currentVariableSizeDataFilePosition = currentPositionInVariableFile;
    }

    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        // Zero means the size has not been computed yet, so it is worked out from the item's
        // configuration on first use.
        if (m_itemVariableSize == 0)
        {
            InitializeItemVariableSize(dataItem.Configuration);
        }
        return m_itemVariableSize;
    }

    private void InitializeItemVariableSize(IDataEntity dataEntity)
    {
        // Any data format other than Float or ScaledUInt16 throws ArgumentOutOfRangeException.
        var singleValueByteSize = DataFileOptions.DataFormat switch
        {
            HdDataFormat.Float => sizeof(float),
            HdDataFormat.ScaledUInt16 => 2,
            _ => throw new ArgumentOutOfRangeException(),
        };
        var spectrum = (ISpectrumDataEntity)dataEntity;
        // Example: LineCount 400 gives 401 values, or 802 with phase. As Float that is 4 + 802 × 4
        // = 3212 bytes; as ScaledUInt16 it is 4 + 802 × 2 = 1608.
        var valueCount = (spectrum.LineCount + 1);
        if (spectrum.HasPhase)
        {
            valueCount *= 2;
        }
        var arrayValueSize = 4 + valueCount * singleValueByteSize;
        m_itemVariableSize = arrayValueSize;
    }

    private long m_currentVariableSizeDataFilePosition;
    private int m_itemVariableSize;
    private IHdDataFileOptions m_dataFileOptionsToUse;
}
