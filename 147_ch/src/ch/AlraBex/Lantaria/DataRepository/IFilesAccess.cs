namespace ch.AlraBex.Lantaria.DataRepository {
    using ch.AlraBex.Lantaria.DataRepository.FilesAccess;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Persistance.Engine;

    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;

    /// <summary>
    /// Defines the way to access to the raw file transferred to the <see cref="IDataRepository"/>.
    /// </summary>
    public interface IFilesAccess {
        /// <summary>
        /// Gets a value indicating whether this <see cref="IFilesAccess"/> exists.
        /// </summary>
        /// <remarks>
        /// This future implementation may be removed in the future,
        /// in which case this property will always return false.
        /// </remarks>
        bool SupportsFilesAccess { get; }

        /// <summary>
        /// Try to load a <see cref="ch.AlraBex.Lantaria.Persistance.Engine.PersistedObject{TDefinedObject}"/>
        /// </summary>
        /// <typeparam name="TPersistedObject">The <see cref="IDefinedObject"/> contained in the <see cref="ch.AlraBex.Lantaria.Persistance.Engine.PersistedObject{TDefinedObject}"/>.</typeparam>
        /// <param name="fileName">the path file to open</param>
        /// <param name="persistanceManager">the instance of <see cref="ch.AlraBex.Lantaria.Persistance.Engine.IPersistanceManager"/> that will load this file in order to gets the <see cref="ch.AlraBex.Lantaria.Persistance.Engine.PersistedObject{TDefinedObject}"/></param>
        /// <param name="persistedObject">the <see cref="ch.AlraBex.Lantaria.Persistance.Engine.PersistedObject{TDefinedObject}"/> loaded</param>
        /// <param name="enforceHash">if true, the <see cref="IPersistedObject.Hash"/> must be validate otherwise the file will be considered erroneous and will not be loaded.</param>
        /// <returns>True if the operation was successfull, false if the <see cref="ch.AlraBex.Lantaria.Persistance.Engine.IPersistanceManager"/> could not
        /// load the <see cref="ch.AlraBex.Lantaria.Persistance.Engine.IPersistedObject"/> inside the file, which normally means that the file is corrupted</returns>
        bool TryLoadPersistedObject<TPersistedObject>(string fileName, IPersistanceManager persistanceManager, out TPersistedObject persistedObject, bool enforceHash = true) where TPersistedObject : IDefinedObject;

        /// <summary>
        /// Save a <see cref="IDefinedObject"/> to disk
        /// </summary>
        /// <param name="persistanceManager">the instance of <see cref="ch.AlraBex.Lantaria.Persistance.Engine.IPersistanceManager"/> that will save this <see cref="IDefinedObject"/></param>
        /// <param name="definedObject">the descriptor concerned by this save</param>
        /// <param name="fileName">the path to the file</param>
        void SavePersistedObjectToDisk(IPersistanceManager persistanceManager, IDefinedObject definedObject, string fileName);

        /// <summary>
        /// Save a <see cref="IDefinedObject"/> with its backup file to disk
        /// </summary>
        /// <param name="persistanceManager">the instance of <see cref="ch.AlraBex.Lantaria.Persistance.Engine.IPersistanceManager"/> that will save this <see cref="IDefinedObject"/></param>
        /// <param name="definedObject">the descriptor concerned by this save</param>
        /// <param name="fileName">the path to the file</param>
        void SavePersistedObjectToDiskWithBackup(IPersistanceManager persistanceManager, IDefinedObject definedObject, string fileName);
        /// <summary>
        /// Returns false when the relative path is not in the repository; the stream is then not
        /// usable. The caller owns a returned stream and must dispose it.
        /// </summary>
        bool TryGetFile(string relativeFilePath, out Stream fileStream);
        /// <summary>
        /// Stores the content under the relative path. ContainsFile then reports true for that
        /// path, and TryGetFile can read it back.
        /// </summary>
        void SetFile(string relativeFilePath, Stream fileContent);

        /// <summary>
        /// Gets a value indicating whether this <see cref="IFilesAccess"/> contains the given file.
        /// </summary>
        /// <param name="relativeFilePath">The relative path of check</param>
        bool ContainsFile(string relativeFilePath);

        /// <summary>
        /// Move a file in the repository.
        /// </summary>
        /// <exception cref="ConfigurationErrorsException">if any of the file does not exist</exception>
        void MoveFile(string sourceFilePath, string destinationFilePath);

        /// <summary>
        /// Removes a file from the repository.
        /// </summary>
        /// <param name="filePath">The path of the file to remove</param>
        void RemoveFile(string filePath);

        /// <summary>
        /// Gets the files contained in the given folder.
        /// </summary>
        /// <param name="folderPath">The path of the folder</param>
        /// <param name="recursive">True to include the files of the sub folders</param>
        IEnumerable<string> GetFolderFiles(string folderPath, bool recursive = false);

        /// <summary>
        /// Gets the relative path of a file inside an LANTARIA1/2 <see cref="IDataRepository"/>.<br />
        /// can be combined with the <see cref="FilesAccessDataRepositoryCache.GetFolderPath()"/>
        /// of the <see cref="FileIdentifier.FilesAccessDataRepositoryCache"/> of the given file identifier to get the relative path
        /// to the original file.
        /// </summary>
        /// <param name="fileIdentifier"></param>
        string GetRelativePath(FileIdentifier fileIdentifier);
    }
}
