/*
 * Writes scalar data items into fixed-size rows of the current data file. The base writer picks
 * the file and calls Write for each item, and this class casts the item and serializes it through
 * CmScalarDataFileRowWriter. Scalar files keep nothing in a variable-size companion file.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Data;


namespace ch.AlraBex.Lantaria.DataRepository.Hd.Cm
{
  internal class CmScalarDataFilesWriter : HdDataFilesWriter
  {
    #region Constructors

    public CmScalarDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    #endregion


    #region Properties

    /// <summary>
    /// Taken from the shared file definition, so whether a variable-size file is used depends on
    /// the content identifier, not on this class.
    /// </summary>
    protected override bool HasVariableDataFileSize { get; } = CmScalarDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    protected override IHdDataFileDefinition FileDefinition { get; } = CmScalarDataFileDefinition.FileDefinition;

    #endregion


    #region Methods

    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
      // The direct cast throws InvalidCastException if an item of any other type reaches this
      // writer.
      var scalarDataItem = (CmScalarDataItem) dataItem;

      // Write to binary data file
      writtenByteInStandardFile = CmScalarDataFileRowWriter
        .Serialize(currentFileWriter.BinaryWriter, scalarDataItem.TimeStamp, scalarDataItem.IsSpeedAvailable, scalarDataItem.Speed, (uint) scalarDataItem.Flags,
          scalarDataItem.Value, (byte) scalarDataItem.SeverityLevel);

      // Nothing goes to the variable-size file, so the base writer's count there stays unchanged.
      writtenByteInVariableSizeDataFile = 0;
    }


    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
      // Scalar items have no variable-size part, so asking for one is rejected.
      throw new NotSupportedException();
    }

    #endregion
  }
}
