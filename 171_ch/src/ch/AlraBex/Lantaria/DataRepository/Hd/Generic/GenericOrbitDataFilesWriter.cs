/*
 * Writes generic orbit data items to a row file plus a variable-size data file through the
 * HdDataFilesWriter base. WriteHeaderAdditionalPart fixes the options used for the whole file,
 * filling in a scale range from the entity when ScaledUInt16 has none. Write then serializes each
 * item with those same options while tracking where the next waveform pair will land in the
 * variable-size file. HandleFilesOpened seeds that position, and GetItemVariableSize reports the
 * expected variable-size bytes per item.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic;

public class GenericOrbitDataFilesWriter : HdDataFilesWriter
{
    #region Private fields

    /// <summary>
    /// Offset in the variable-size file where the next item's arrays begin. It is stored in each
    /// row and advanced by the bytes each Write adds.
    /// </summary>
    private long m_currentVariableSizeDataFilePosition;
    /// <summary>
    /// Cached byte count of one item's variable-size data; 0 means it has not been computed yet.
    /// </summary>
    private int m_itemVariableSize;
    /// <summary>
    /// Copy of DataFileOptions made per header, so a derived scale range does not change the shared
    /// options. Write passes it to Serialize, which reads its DataFormat, so
    /// WriteHeaderAdditionalPart has to set it first.
    /// </summary>
    private IHdDataFileOptions m_dataFileOptionsToUse;

    #endregion

    #region Properties

    protected override bool HasVariableDataFileSize { get; } = GenericOrbitDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    protected override IHdDataFileDefinition FileDefinition { get; } = GenericOrbitDataFileDefinition.FileDefinition;

    #endregion

    #region Constructors

    public GenericOrbitDataFilesWriter(
        IFilesArchive filesArchive,
        IFilesLock filesLock,
        IHdDataFilesMapping filesMapping,
        DataEntityCacheGroup dataEntityCacheGroup,
        Guid dataEntityId,
        IHdDataFileOptions dataFileOptions,
        FileNamesGetter fileNamesGetter)
        : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    #endregion

    #region Protected methods

    protected override void WriteHeaderAdditionalPart(System.IO.BinaryWriter binaryWriter, IDataEntity dataEntity)
    {
        m_dataFileOptionsToUse = DataFileOptions.Clone();

        // With ScaledUInt16 and no valid range, one range covering both axes is taken from the
        // entity's full display limits in reference units. For example, X from -50 to 60 and Y
        // from -80 to 40 give a range of -80 to 60.
        if (m_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && !m_dataFileOptionsToUse.ScaleRange.IsValid)
        {
            var orbitDataEntity = (IOrbitDataEntity)dataEntity;
            var minBound = Math.Min(orbitDataEntity.XMinFullDisplayValue.ConvertToReference().Value, orbitDataEntity.YMinFullDisplayValue.ConvertToReference().Value);
            var maxBound = Math.Max(orbitDataEntity.XMaxFullDisplayValue.ConvertToReference().Value, orbitDataEntity.YMaxFullDisplayValue.ConvertToReference().Value);

            m_dataFileOptionsToUse.ScaleRange.SetRange(minBound, maxBound, true);
        }

        // The header and the rows use this same object, so values are scaled with the range the
        // header records.
        GenericOrbitDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, m_dataFileOptionsToUse);

        InitializeItemVariableSize(dataEntity);
    }

    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem,
        out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        GenericOrbitDataItem genericOrbitDataItem = (GenericOrbitDataItem)dataItem;
        writtenByteInStandardFile = GenericOrbitDataFileRowWriter.Serialize(
            currentFileWriter.BinaryWriter,
            currentFileWriter.VariableSizeDataBinaryWriter,
            m_dataFileOptionsToUse,
            genericOrbitDataItem.TimeStamp,
            genericOrbitDataItem.XMeasuredValues,
            genericOrbitDataItem.YMeasuredValues,
            (int)genericOrbitDataItem.SamplingSettings.Mode,
            genericOrbitDataItem.SamplingSettings.Bandwidth,
            genericOrbitDataItem.IsSpeedAvailable,
            genericOrbitDataItem.XWaveformDataItem.StartSpeed,
            genericOrbitDataItem.XWaveformDataItem.EndSpeed,
            (uint)genericOrbitDataItem.XWaveformDataItem.DataFlags,
            (uint)genericOrbitDataItem.YWaveformDataItem.DataFlags,
            m_currentVariableSizeDataFilePosition,
            out var sizeOfWrittenVariableSizeData);

        writtenByteInVariableSizeDataFile = sizeOfWrittenVariableSizeData;
        // Advancing here keeps the next row's stored offset pointing just past this item's arrays.
        m_currentVariableSizeDataFilePosition += sizeOfWrittenVariableSizeData;
    }

    protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
    {
        base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);
        // Picks up the variable-size file's current position, so rows written after opening an
        // existing file point past the data already there.
        m_currentVariableSizeDataFilePosition = currentPositionInVariableFile;
    }
    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        // Computed lazily from the item's configuration when no header has set it yet.
        if (m_itemVariableSize == 0)
        {
            InitializeItemVariableSize(dataItem.Configuration);
        }
        return m_itemVariableSize;
    }

    /// <summary>
    /// Per axis, the size is a sizeof(int) length plus PointCount values. With 256 points that is 2
    /// * (4 + 256 * 4) = 2056 bytes for Float and 2 * (4 + 256 * 2) = 1032 bytes for ScaledUInt16.
    /// </summary>
    private void InitializeItemVariableSize(IDataEntity dataEntity)
    {
        // Uses the format from DataFileOptions; any format other than Float or ScaledUInt16
        // throws.
        int variableItemSize = DataFileOptions.DataFormat switch
        {
            HdDataFormat.Float => sizeof(float),
            HdDataFormat.ScaledUInt16 => sizeof(ushort),
            _ => throw new ArgumentOutOfRangeException(),
        };

        // Each item contains waveforms for X and Y, so the size of 1 item is twice the size of one axis.
        m_itemVariableSize = 2 * (sizeof(int) + ((IOrbitDataEntity)dataEntity).PointCount * variableItemSize);
    }
    #endregion
}
