using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.DataAccess;

/// <summary>
/// Provides data writers to write <see cref="ILantariaDataItem"/> in one of the available file formats.
/// </summary>
public abstract class HdDataWriter : IHdDataWriter, IDataWriter, IDisposable
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(HdDataWriter));

    /// <summary>
    /// Each registered entity id maps to one open files writer. The writer is created on the first
    /// write and kept until the open data files are closed or the object is disposed.
    /// </summary>
    protected readonly DataEntityCacheGroup DataEntityCacheGroup;
    private readonly Dictionary<Guid, IHdDataFilesWriter> _currentWriterByEntity = new();
    
    /// <summary>
    /// Initializes a new instance of <see cref="HdDataWriter"/> class and uses the provided parameters to create the necessary data file.
    /// </summary>
    /// <param name="dataFilesMapping">The data file mapping.</param>
    /// <param name="dataFileOptions">Options to be used for the storage of data file.</param>
    /// <param name="dataEntityCacheGroup">The data entity cache to be used for the storage of data file.</param>
    /// <param name="packageAccesses">The package implementation to be used for the storage of data file.</param>
    /// <param name="filesArchive">The main data files archive</param>
    /// <param name="filesLocker">The locker to be used for the storage of data file.</param>
    protected HdDataWriter(IFilesArchive filesArchive, IFilesLocker<DataLockIdentifier> filesLocker, IHdDataFilesMapping dataFilesMapping, DataEntityCacheGroup dataEntityCacheGroup, IEnumerable<IHdPackageAccess> packageAccesses, IHdDataFileOptions dataFileOptions)
    {
        if (dataFileOptions == null)
        {
            throw new ArgumentNullException(nameof(dataFileOptions));
        }

        this.FilesArchive = filesArchive ?? throw new ArgumentNullException(nameof(filesArchive));
        DataFilesMapping = dataFilesMapping ?? throw new ArgumentNullException(nameof(dataFilesMapping));
        DataEntityCacheGroup = dataEntityCacheGroup ?? throw new ArgumentNullException(nameof(dataEntityCacheGroup));
        PackageAccesses = packageAccesses ?? throw new ArgumentNullException(nameof(packageAccesses));
        this.DataFilesWriterFactory = new HdDataFilesWriterFactory(packageAccesses, filesArchive, dataFileOptions);
        FilesLocker = filesLocker ?? throw new ArgumentNullException(nameof(filesLocker));
    }

    protected IEnumerable<IHdPackageAccess> PackageAccesses { get; }
    protected IHdDataFilesMapping DataFilesMapping { get; }
    protected HdDataFilesWriterFactory DataFilesWriterFactory { get; }
    protected IFilesLocker<DataLockIdentifier> FilesLocker { get; }
    protected IFilesArchive FilesArchive { get; }

    /// <inheritdoc />
    public bool IsDisposed { get; private set; }

    /// <inheritdoc />
    public void Write(ILantariaDataItem dataItem)
    {
        // A write after disposal is logged and dropped rather than thrown. Callers get no signal
        // that the item was lost.
        if (IsDisposed)
        {
            _logger.Error("Cannot write data while writer is already disposed. '{configuration}'", dataItem.Configuration.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _, false, null, null));
            return;
        }
        
        // check if entity is already registered for the given configuration
        // means that it exists in the current configuration or was added/removed at least once
        if (!DataEntityCacheGroup.TryGetEntityFromActiveConfiguration(dataItem.EntityIdentifier.Id, out _,
                out LantariaConfigurationIdentifier identifier))
        {
            // file mapping, file naming and file writing should only succeed for registered entities
            throw new InvalidOperationException("Unregistered mpd expected and forbidden.");
        }

        // get writer for the given configuration and entity
        lock (_currentWriterByEntity)
        {
            if (!_currentWriterByEntity.TryGetValue(dataItem.EntityIdentifier.Id, out var targetWriter))
            {
                // The lock is keyed by the configuration id, not the entity id. Entities of one
                // configuration therefore share a lock.
                if (DataFilesWriterFactory.TryGetFileWriter(dataItem.Configuration.Package, DataEntityCacheGroup, dataItem.Configuration.Id,  DataFilesMapping, FilesLocker.CreateLock(new DataLockIdentifier(dataItem.Configuration.Identifier.Id)),  NewFileNamesGetter(), out IHdDataFilesWriter fileWriter))
                {
                    // gather or create active writer with its file
                    _currentWriterByEntity.Add(dataItem.EntityIdentifier.Id, fileWriter);
                    targetWriter = fileWriter;
                }
                else
                {
                    // no writer for the data item's package could be found
                    return;
                }
            }
            
            // dispatch to target writer
            targetWriter.Write(dataItem);
        }
    }

    /// <inheritdoc />
    public IHdDataFileWriter CreateDataFile(IDataEntity dataEntity, bool createVariableSizeDataFile, Action<BinaryWriter, IDataEntity> headerAdditionalPartWriter)
    {
        // get full paths for new files
        IEnumerable<string> existingFilesOfTheSameDataEntity = null;
        // With no existing mapping, null is passed on as the set of existing files.
        if (DataFilesMapping.TryGetFilesMapping(dataEntity.Identifier, out var filesMapping))
        {
            existingFilesOfTheSameDataEntity = filesMapping.Select(m => m.FilePath);
        }

        var streamFilePath = GetNewDataFilePath(dataEntity.Identifier, existingFilesOfTheSameDataEntity, out var dataDiagnosticFilePath);
        var dataFileDefinition = GetDataFileDefinition(dataEntity);
        FileArchiveStreamMode _;
        if (FilesArchive.TryOpenFile(streamFilePath, out Stream streamFile, out _, false, FileArchiveStreamMode.SafeFinalizerFileStream, -1L))
        {
            // additional files
            if (createVariableSizeDataFile)
            {
                // The variable-size file is opened only after the main stream. If it fails, the
                // stream is disposed before throwing so that no handle stays open.
                if (FilesArchive.TryOpenFile(dataDiagnosticFilePath, out Stream variableSizeDataFile, out _, false, FileArchiveStreamMode.SafeFinalizerFileStream, -1L))
                {
                    // The mapping is created only after both files are open, so a failed open
                    // leaves no mapping behind.
                    var fileMapping = DataFilesMapping.CreateFileMapping(dataEntity.Identifier, streamFilePath, dataFileDefinition, dataDiagnosticFilePath, dataEntity.Revision);
                    return new HdDataFileWriter(streamFile, variableSizeDataFile, fileMapping, dataEntity, headerAdditionalPartWriter, false);
                }

                // cannot resume auxiliary file
                streamFile.Dispose();
                throw new InvalidOperationException("Failed to create variable size file");
            }

            var fileMapping2 = DataFilesMapping.CreateFileMapping(dataEntity.Identifier, streamFilePath, dataFileDefinition, null, dataEntity.Revision);
            return new HdDataFileWriter(streamFile, null, fileMapping2, dataEntity, headerAdditionalPartWriter, false);
        }

        throw new InvalidOperationException("Failed to create file");
    }
    
    /// <summary>
    /// Should be invoked by the actual implementations of <see cref="HdDataWriter"/> to get a new file path for a specific <see cref="ILantariaDataEntityIdentifier"/>.
    /// All other existing files of the same <see cref="ILantariaDataEntityIdentifier"/> are given to properly create a file name of equal style.
    /// </summary>
    /// <param name="dataEntityIdentifier">The source of the new stream data file.</param>
    /// <param name="existingFilesOfTheSameDataEntity">Other existing file names of the same <see cref="ILantariaDataEntityIdentifier"/>.</param>
    /// <param name="variableSizeDataFilePath">The corresponding variable sized data file path.</param>
    /// <returns>A new file path without an existing file.</returns>
    protected abstract string GetNewDataFilePath(ILantariaDataEntityIdentifier dataEntityIdentifier, IEnumerable<string> existingFilesOfTheSameDataEntity, out string variableSizeDataFilePath);
   
    /// <inheritdoc />
    public void SetMappingInformation(IHdDataFileWriter fileWriter, DateTime timeStamp)
    {
        DataFilesMapping.SetMappingInformation(fileWriter.FileMapping, timeStamp);
    }

    /// <inheritdoc />
    public void CloseOpenedDataFiles()
    {
        lock (_currentWriterByEntity)
        {
            foreach (var writer in _currentWriterByEntity.Values)
            {
                // Writers are disposed under the same lock that Write holds. No write can
                // therefore run on a disposed writer.
                writer.Dispose();
            }
            
            _currentWriterByEntity.Clear();
        }
    }

    /// <inheritdoc />
    public virtual void Dispose()
    {
        lock (_currentWriterByEntity)
        {
            // The flag is set under the lock, so only the first call closes the files.
            if (IsDisposed == false)
            {
                IsDisposed = true;
                CloseOpenedDataFiles();
            }
        }
    }

    protected IHdDataFileDefinition GetDataFileDefinition(IDataEntity dataEntity)
    {
        IHdPackageAccess hdPackageAccess = PackageAccesses.FirstOrDefault(a => a.Package.Equals(dataEntity.Package));
        if (hdPackageAccess == null || !hdPackageAccess.AvailableDataFilesDefinitionByDataType.TryGetValue(dataEntity.DataType, out IEnumerable<IHdDataFileDefinition> possibleDefinitions))
        {
            throw new NotSupportedException($"Definition of {nameof(HdDataWriter)} could not find a file format for a given {nameof(IHdDataFileDefinition)}");
        }
        
        // Single throws when no definition, or more than one, supports the entity. Each entity
        // must match exactly one format.
        return possibleDefinitions.Single(f => f.IsSupported(dataEntity));
    }

    protected HdDataFilesWriter.FileNamesGetter NewFileNamesGetter() => (ILantariaDataEntityIdentifier identifier, out string fileName, out string variableSizeFileName) =>
    {
        // The paths are copied into an array at call time, so the new name is chosen against a
        // fixed set of existing paths.
        var existingFilesOfTheSameDataEntity = DataFilesMapping.TryGetFilesMappingsByEntity(identifier.Id, out IEnumerable<IHdFileMapping> fileMappings)
            ? fileMappings.Select(m => m.FilePath).ToArray()
            : Enumerable.Empty<string>();

        fileName = GetNewDataFilePath(identifier, existingFilesOfTheSameDataEntity, out variableSizeFileName);
    };
}
