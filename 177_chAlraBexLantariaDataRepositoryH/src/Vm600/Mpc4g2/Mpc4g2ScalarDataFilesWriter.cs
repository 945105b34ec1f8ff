/*
 * Writes MPC4G2 scalar data items into the standard row file through the base HD files writer. The
 * file definition and the variable-size flag both come from Mpc4g2ScalarDataFileDefinition. Each
 * item becomes one fixed-size row through Mpc4g2ScalarDataFileRowWriter. Nothing is ever written
 * to a variable-size data file.
 */
using ch.AlraBex.Lantaria.Data.Mpc4g2;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2;

internal class Mpc4g2ScalarDataFilesWriter : HdDataFilesWriter
{
    /// <summary>
    /// The flag is taken from the scalar content identifier, so it follows that identifier rather
    /// than being fixed here.
    /// </summary>
    protected override bool HasVariableDataFileSize { get; } = Mpc4g2ScalarDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;
    protected override IHdDataFileDefinition FileDefinition { get; } = Mpc4g2ScalarDataFileDefinition.FileDefinition;


    public Mpc4g2ScalarDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, ch.AlraBex.Lantaria.Common.Configuration.Cache.DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter) : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }
       

    protected override void Write(IHdDataFileWriter currentFileWriter, ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem,
                                  out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        // Only Mpc4g2ScalarDataItem is accepted; any other item type makes this cast throw
        // InvalidCastException.
        Mpc4g2ScalarDataItem realDataItem = (Mpc4g2ScalarDataItem)dataItem;
        // Flags and severity are narrowed to uint and byte to match the row writer's parameters.
        // The returned count is the fixed scalar row size.
        writtenByteInStandardFile = Mpc4g2ScalarDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, realDataItem.TimeStamp,
                                                                            realDataItem.IsSpeedAvailable, realDataItem.Speed,
                                                                            (uint)realDataItem.Flags, realDataItem.Value, (byte)realDataItem.SeverityLevel);
        // Scalar rows have no variable-size part, so zero bytes are reported for that file.
        writtenByteInVariableSizeDataFile = 0;
    }

    /// <summary>
    /// Scalar items have no variable-size data, so asking for their variable size throws
    /// NotSupportedException.
    /// </summary>
    protected override int GetItemVariableSize(ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem dataItem)
    {
        throw new NotSupportedException();
    }
}
