/*
 * Stores filtered-orbit data items as fixed-size rows. The file layout and the variable-size
 * setting come from Mpc4g2FilteredOrbitHdFileDefinitionPublic. The base writer picks the current
 * file, calls Write for each item, and uses the reported byte counts. All row content is written
 * to the standard file and none to a variable-size file.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
  internal class Mpc4g2FilteredOrbitDataFilesWriter : HdDataFilesWriter
  {
    protected override IHdDataFileDefinition FileDefinition
    {
      get
      {
        return Mpc4g2FilteredOrbitHdFileDefinitionPublic.FileDefinition;
      }
    }
    /// <summary>
    /// Read once from the shared definition, so this value always matches the content identifier
    /// used by readers of the same files.
    /// </summary>
    protected override bool HasVariableDataFileSize { get; } = Mpc4g2FilteredOrbitHdFileDefinitionPublic.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
    public Mpc4g2FilteredOrbitDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
    : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
      // Any item that is not a Mpc4g2FilteredOrbitDataItem fails here with InvalidCastException
      // before anything is written.
      var orbitItem = (Mpc4g2FilteredOrbitDataItem) dataItem;
      // Flags are stored as their raw uint value. The byte count is whatever the serializer
      // returns, and the base writer uses it to track the file size.
      writtenByteInStandardFile = Mpc4g2FilteredOrbitHdFileSerializer.Serialize(currentFileWriter.BinaryWriter, orbitItem.TimeStamp, orbitItem.IsSpeedAvailable, orbitItem.Speed, (uint) orbitItem.Flags, orbitItem.HasMeasurement, orbitItem.XAmplitude, orbitItem.XPhase, orbitItem.YAmplitude, orbitItem.YPhase);
      // Every field goes into the standard row, so the variable-size file receives nothing.
      writtenByteInVariableSizeDataFile = 0;
    }

    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
      // This writer keeps no per-item variable-size data, so asking for that size throws for every
      // item.
      throw new NotSupportedException();
    }
  }
}
