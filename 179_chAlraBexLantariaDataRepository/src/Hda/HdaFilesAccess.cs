/*
 * Implements the files-access contract without supporting any of it: every member other than the
 * flag throws NotSupportedException whatever its arguments, and nothing is read from or written to
 * any store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.FilesAccess;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Persistance.Engine;
using FileIdentifier = ch.AlraBex.Lantaria.DataRepository.FilesAccess.FileIdentifier;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
    internal class HdaFilesAccess : IFilesAccess
    {
        /// <summary>
        /// Callers should test this flag before calling any other member, since each of them
        /// throws. Even probing calls such as ContainsFile or GetRelativePath cannot be used.
        /// </summary>
        public bool SupportsFilesAccess => false;

        /// <summary>
        /// Throws before assigning the out parameter, so a caller cannot treat this as an ordinary
        /// false result and must catch or avoid the call.
        /// </summary>
        public bool TryLoadPersistedObject<TPersistedObject>(string fileName, IPersistanceManager persistanceManager,
            out TPersistedObject persistedObject, bool enforceHash = true)
            where TPersistedObject : IDefinedObject
        {
            throw new NotSupportedException();
        }

        public void SavePersistedObjectToDisk(IPersistanceManager persistanceManager,
            IDefinedObject definedObject, string fileName)
        {
            throw new NotSupportedException();
        }

        public void SavePersistedObjectToDiskWithBackup(IPersistanceManager persistanceManager, IDefinedObject definedObject, string fileName)
        {
            throw new NotSupportedException();
        }

        public bool TryGetFile(string relativeFilePath, out Stream fileStream)
        {
            throw new NotSupportedException();
        }

        public void SetFile(string relativeFilePath, Stream fileContent)
        {
            throw new NotSupportedException();
        }

        public bool ContainsFile(string relativeFilePath)
        {
            throw new NotSupportedException();
        }

        public void MoveFile(string sourceFilePath, string destinationFilePath)
        {
            throw new NotSupportedException();
        }

        public void RemoveFile(string filePath)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<string> GetFolderFiles(string folderPath, bool recursive = false)
        {
            throw new NotSupportedException();
        }

        public string GetRelativePath(FileIdentifier fileIdentifier)
        {
            throw new NotSupportedException();
        }
    }
}
