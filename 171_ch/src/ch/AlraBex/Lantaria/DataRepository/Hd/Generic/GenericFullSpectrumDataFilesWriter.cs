/*
 * Writes full spectrum items into a data file and its variable-size data file. It fills in a
 * missing scale range when writing the header and tracks where each item's spectra land in the
 * variable-size file. HandleFilesOpened sets the starting offset, and WriteHeaderAdditionalPart
 * must run before Write because Write uses the options copy made there. The expected variable size
 * per item comes from the entity's line counts.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Generic;
using ch.AlraBex.Lantaria.Data.Generic;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Generic
{
  public class GenericFullSpectrumDataFilesWriter : HdDataFilesWriter
  {
    /// <summary>
    /// Offset at which the next item's spectra will be written in the variable-size file. Each row
    /// stores it, so it must match the real stream position.
    /// </summary>
    private long m_currentVariableSizeDataFilePosition;
    /// <summary>
    /// Expected variable-size bytes per item; zero means not yet computed.
    /// </summary>
    private int m_itemVariableSize;
    /// <summary>
    /// Copy of the configured options, possibly with a scale range filled in, used for both the
    /// header and the rows.
    /// </summary>
    private IHdDataFileOptions? m_dataFileOptionsToUse;

    protected override bool HasVariableDataFileSize { get; } = GenericFullSpectrumDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
    protected override IHdDataFileDefinition FileDefinition { get; } = GenericFullSpectrumDataFileDefinition.FileDefinition;

    public GenericFullSpectrumDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions? dataFileOptions, FileNamesGetter fileNamesGetter)
      : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    protected override void WriteHeaderAdditionalPart(BinaryWriter binaryWriter, IDataEntity dataEntity)
    {
      // Cloned so that filling in a missing range does not change the configured options.
      m_dataFileOptionsToUse = DataFileOptions!.Clone();

      // In case of fullspectrum (from speetools) it is possible that the ScaleRang are not defined
      // So ensure that the ssave file will have the min/max full display values of spectrum data entity
      if (m_dataFileOptionsToUse.DataFormat == HdDataFormat.ScaledUInt16 && m_dataFileOptionsToUse.ScaleRange.IsValid == false)
      {
        // This cast requires the entity to be a spectrum entity whenever the range has to be
        // filled in.
        var spectrumDataEntity = (ISpectrumDataEntity)dataEntity;
        var rangeMin = spectrumDataEntity.MinFullDisplayValue.ConvertToReference().Value;
        var rangeMax = spectrumDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
        m_dataFileOptionsToUse.ScaleRange.SetRange(rangeMin, rangeMax, true);
      }

      GenericFullSpectrumDataFileRowWriter.WriteHeaderAdditionalPart(binaryWriter, m_dataFileOptionsToUse);

      InitializeItemVariableSize(dataEntity);
    }

    /// <summary>
    /// Rejects items whose spectra lack phase, encodes both spectra as float arrays and writes the
    /// row. The offset then advances by the variable-size bytes written.
    /// </summary>
    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
      var fullSpectrumDataItem = (GenericFullSpectrumDataItem)dataItem;

      if (!fullSpectrumDataItem.XSpectrumDataItem.HasPhase || !fullSpectrumDataItem.YSpectrumDataItem.HasPhase)
        throw new NotSupportedException($"Full Spectrum data item are malformed {nameof(GenericFullSpectrumDataItem)} uses for saving double spectrum !");

      HdHelper.EncodePolarValuesArrayToFloatArray(fullSpectrumDataItem.XSpectrumDataItem.PolarValues, out var xSpectrumValues);
      HdHelper.EncodePolarValuesArrayToFloatArray(fullSpectrumDataItem.YSpectrumDataItem.PolarValues, out var ySpectrumValues);

      // Without sampling settings, the mode is written as 0 and the bandwidth as NaN.
      var samplingMode = (int?)fullSpectrumDataItem.SamplingSettings?.Mode ?? 0;
      var bandwidth = fullSpectrumDataItem.SamplingSettings?.Bandwidth ?? float.NaN;

      // Only the X spectrum's start and end speeds are saved; the Y spectrum's speeds are not
      // written.
      writtenByteInStandardFile = GenericFullSpectrumDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, currentFileWriter.VariableSizeDataBinaryWriter, m_dataFileOptionsToUse!, fullSpectrumDataItem.TimeStamp, xSpectrumValues, ySpectrumValues, samplingMode, bandwidth,
        fullSpectrumDataItem.IsSpeedAvailable, fullSpectrumDataItem.XSpectrumDataItem.StartSpeed, fullSpectrumDataItem.XSpectrumDataItem.EndSpeed,
        (uint)fullSpectrumDataItem.XSpectrumDataItem.DataFlags, (uint)fullSpectrumDataItem.YSpectrumDataItem.DataFlags, m_currentVariableSizeDataFilePosition, out writtenByteInVariableSizeDataFile);

      m_currentVariableSizeDataFilePosition += writtenByteInVariableSizeDataFile;
    }

    protected override void HandleFilesOpened(long currentPositionInFile, long currentPositionInVariableFile)
    {
      base.HandleFilesOpened(currentPositionInFile, currentPositionInVariableFile);

      // Resumes at the variable-size file's current end so offsets in new rows point at the right
      // place.
      m_currentVariableSizeDataFilePosition = currentPositionInVariableFile;
    }

    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
      // Computed on first use when WriteHeaderAdditionalPart has not yet set it.
      if( m_itemVariableSize == 0 )
        InitializeItemVariableSize(dataItem.Configuration);

      return m_itemVariableSize;
    }

    /// <summary>
    /// For each spectrum, counts an int plus (LineCount + 1) × 2 values at 4 bytes (Float) or 2
    /// bytes (ScaledUInt16). With 400 lines in Float format, each spectrum takes 4 + 802 × 4 = 3212
    /// bytes, 6424 in total; in ScaledUInt16 format the total is 3216.
    /// </summary>
    private void InitializeItemVariableSize(IDataEntity dataEntity)
    {
      int floatSize;
      switch (DataFileOptions!.DataFormat)
      {
        case HdDataFormat.Float:
          floatSize = 4;
          break;
        case HdDataFormat.ScaledUInt16:
          floatSize = 2;
          break;

        default:
          throw new ArgumentOutOfRangeException();
      }

      var generic = (GenericFullSpectrumDataEntity)dataEntity;
      var xSpectrumSize = generic.XSpectrum.LineCount + 1;
      var ySpectrumSize = generic.YSpectrum.LineCount + 1;

      // *2 due to the phase no more real and imaginary part
      xSpectrumSize *= 2;
      ySpectrumSize *= 2;

      m_itemVariableSize = sizeof(int) + xSpectrumSize * floatSize + sizeof(int) + ySpectrumSize * floatSize;
    }

  }
}
