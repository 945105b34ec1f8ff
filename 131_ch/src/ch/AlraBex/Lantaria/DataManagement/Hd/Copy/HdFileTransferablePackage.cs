/*
 * Represents a package whose content is a single file, holding the archive path and a temporary
 * copy path; disposing removes the temporary file.
 */
using System;

using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy
{
    public class HdFileTransferablePackage : HdTransferablePackage
    {
        public string ArchiveFilePath { get; }

        public string TemporaryFilePath { get; }

        /// <summary>
        /// Always counted as one item with data; the timestamp bounds and configuration revisions
        /// keep the base defaults of null and empty.
        /// </summary>
        public override bool HasData { get => true; }

        public override int PackageContentsCount { get => 1; }

        public HdFileTransferablePackage(DataRepositoryContentIdentifier identifier, string archiveFilePath, string temporaryFilePath, LantariaConfigurationIdentifier configurationIdentifier)
            : base(identifier, configurationIdentifier)
        {
            // Null, empty or whitespace paths are rejected with ArgumentNullException.
            if (string.IsNullOrWhiteSpace(archiveFilePath))
            {
                throw new ArgumentNullException(nameof(archiveFilePath));
            }
            if (string.IsNullOrWhiteSpace(temporaryFilePath))
            {
                throw new ArgumentNullException(nameof(temporaryFilePath));
            }
            ArchiveFilePath = archiveFilePath;
            TemporaryFilePath = temporaryFilePath;
        }
        public override void Dispose()
        {
            // Only the temporary file is deleted; the archive file is left untouched.
            System.IO.FileEx.SafeDelete(TemporaryFilePath, 10000);
        }
    }
}
