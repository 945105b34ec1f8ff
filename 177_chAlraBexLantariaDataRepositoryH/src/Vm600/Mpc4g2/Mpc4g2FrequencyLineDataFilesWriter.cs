/*
 * Stores frequency-line items as fixed-size rows in the file format from
 * Mpc4g2FrequencyLineDataFileDefinition. The base writer calls Write for each item on the current
 * file and uses the returned byte counts. Each item goes through
 * Mpc4g2FrequencyLineDataFileRowWriter, which puts the static part, then amplitude and frequency,
 * into the standard file. Nothing is written to a variable-size file.
 */
using System;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
  internal class Mpc4g2FrequencyLineDataFilesWriter : HdDataFilesWriter
  {
    /// <summary>
    /// Taken from the definition's content identifier, so readers and this writer agree on whether
    /// a variable-size file exists.
    /// </summary>
    protected override bool HasVariableDataFileSize { get; } = Mpc4g2FrequencyLineDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
    /// <summary>
    /// Both properties read from the same shared definition instance.
    /// </summary>
    protected override IHdDataFileDefinition FileDefinition { get; } = Mpc4g2FrequencyLineDataFileDefinition.FileDefinition;
    public Mpc4g2FrequencyLineDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
    : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
      // Any other item type throws InvalidCastException before anything is written.
      var valueItem = (Mpc4g2FrequencyLineDataItem) dataItem;
      // Amplitude and frequency come from the item's Value. Severity is narrowed to a byte and
      // flags to a uint, which is the width each is stored in.
      writtenByteInStandardFile = Mpc4g2FrequencyLineDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, valueItem.TimeStamp, valueItem.IsSpeedAvailable, valueItem.Speed, (uint) valueItem.Flags, valueItem.Value.Amplitude, valueItem.Value.Frequency, (byte) valueItem.SeverityLevel);
      // The whole item fits in the fixed row.
      writtenByteInVariableSizeDataFile = 0;
    }

    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
      // This writer has no per-item variable-size data, so the call throws for every item.
      throw new NotSupportedException();
    }
  }
}
