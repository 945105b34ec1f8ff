/*
 * Selects one archive factory by archive type and hands archive creation to it. The static list
 * holds one factory each for folder, Rebex zip and unpacked Rebex zip archives, and GetArchive
 * asks each whether it handles the requested type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public static partial class FileArchivesFactoryFactory
    {
        private static readonly List<IFilesArchiveFactory> _factories = new List<IFilesArchiveFactory>
        {
            new FolderFilesArchiveFactory(),
            new RebexZipFilesArchiveFactory(),
            new UnpackedRebexZipFilesArchiveFactory()
        };

        public static IFilesArchive GetArchive(IHdDataRepositoryIdentifier dataRepositoryIdentifier, FileAccess fileAccess,
            FileShare fileShare, DataRepositoryOptions repositoryOptions, FileArchiveType archiveType,
            bool createNewArchive)
        {
            // Single throws when no factory, or more than one, reports itself applicable, so each
            // archive type must match exactly one entry in the list.
            return _factories.Single(f => f.IsApplicable(archiveType)).GetArchive(dataRepositoryIdentifier, fileAccess,
                fileShare, repositoryOptions, createNewArchive);
        }
    }
}
