using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess.FilesAccess;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

/// <summary>
/// Allows to write data rows into a hd hydro scalar data file.
/// </summary>
internal class HydroScalarDataFilesWriter : HdDataFilesWriter
{
    #region protected overrides properties

    /// <inheritdoc/>
    protected override bool HasVariableDataFileSize => HydroScalarDataFileDefinition.FileDefinition.FileContentIdentifier.NeedVariableSizeDataFile;

    /// <inheritdoc/>
    protected override IHdDataFileDefinition FileDefinition => HydroScalarDataFileDefinition.FileDefinition;
    #endregion

    #region constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="filesArchive">The file archive to use to write data files.</param>
    /// <param name="filesLock">The files lock to use to ensure exclusive access to files.</param>
    /// <param name="filesMapping">The files mapping to use to know what files to write.</param>
    /// <param name="dataEntityCacheGroup">The data group to survey for changes.</param>
    /// <param name="dataEntityId">The data entity's identifier for which data are to be written.</param>
    /// <param name="dataFileOptions">Additional options for data files.</param>
    /// <param name="fileNamesGetter">Provides the file name from the given timestamp.</param>
    public HydroScalarDataFilesWriter(IFilesArchive filesArchive, IFilesLock filesLock, IHdDataFilesMapping filesMapping, DataEntityCacheGroup dataEntityCacheGroup, Guid dataEntityId, IHdDataFileOptions dataFileOptions, FileNamesGetter fileNamesGetter)
        : base(filesArchive, filesLock, filesMapping, dataEntityCacheGroup, dataEntityId, dataFileOptions, fileNamesGetter)
    {
    }

    #endregion

    #region protected overrides methods

    /// <inheritdoc/>
    protected override void Write(IHdDataFileWriter currentFileWriter, ILantariaDataItem dataItem, out int writtenByteInStandardFile, out int writtenByteInVariableSizeDataFile)
    {
        // This cast throws if the item is of any other type, so only hydro scalar items may reach
        // this writer.
        var hydroScalarDataItem = (HydroScalarDataItem)dataItem;
        writtenByteInStandardFile = HydroScalarDataFileRowWriter.Serialize(currentFileWriter.BinaryWriter, hydroScalarDataItem.TimeStamp, hydroScalarDataItem.IsSpeedAvailable,
            hydroScalarDataItem.Speed, (uint)hydroScalarDataItem.Flags, hydroScalarDataItem.Value,
            (byte)hydroScalarDataItem.SeverityLevel, (byte)hydroScalarDataItem.RotationDirection);

        // Scalar rows have no variable size data, so nothing is written to that file.
        writtenByteInVariableSizeDataFile = 0;
    }

    protected override int GetItemVariableSize(ILantariaDataItem dataItem)
    {
        throw new NotSupportedException();
    }

    #endregion
}
