/*
 * Keeps a zip file's contents unpacked in a working folder while the archive is in use. The
 * constructor creates the folder and either extracts the existing zip into it or creates an empty
 * zip. The inherited folder-based operations then work on plain files. Dispose packs the folder
 * into a fresh zip and removes the folder.
 */
using System.IO;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal class CompressedFilesArchive : FilesArchive
    {
        private readonly string _archivePath;
        private readonly string _folderPath;

        public CompressedFilesArchive(string archivePath, string folderPath, bool createNewArchive)
            : base(folderPath, true)
        {
            _archivePath = archivePath;
            _folderPath = folderPath;

            DirectoryEx.CreateIfNotExists(_folderPath);

            using (var archive = new ZipArchive(archivePath, createNewArchive ? ArchiveOpenMode.CreateNew : ArchiveOpenMode.Open))
            {
                if (!createNewArchive)
                {
                    archive.ExtractAll(folderPath);
                }
            }
        }

        public override void Dispose()
        {
            // Base disposal first force-closes any streams still open in the folder, so their
            // files are complete before packing.
            base.Dispose();

            FileEx.SafeDelete(_archivePath);

            using (var archive = new ZipArchive(_archivePath, ArchiveOpenMode.Create, ArchiveAccessMode.Write))
            {
                archive.SaveMode = ArchiveSaveMode.Delayed;
                // Level 0 stores entries without compression.
                archive.CompressionLevel = 0;
                archive.Add(_folderPath + Path.DirectorySeparatorChar + "*", "", Rebex.IO.TraversalMode.Recursive);
                archive.Save(ArchiveSaveAction.Auto);
            }

            DirectoryEx.RemoveDirectorySafely(_folderPath);
        }
    }
}
