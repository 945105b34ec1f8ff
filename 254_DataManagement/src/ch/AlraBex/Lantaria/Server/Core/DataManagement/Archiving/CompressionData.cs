/*
 * Holds the settings for one archive compression run, fixed at construction: a command line, the
 * total size of the uncompressed input files, and the archive root path.
 */
using ch.AlraBex.Lantaria.DataManagement.Common;

namespace ch.AlraBex.Lantaria.Server.Core.DataManagement.Archiving
{
    class CompressionData : ICompressionData
    {
        public string CommandLine { get; }
        public long UncompressedFilesSize { get; }
        public string ArchiveRootPath { get; }

        public CompressionData(string commandLine, long uncompressedFilesSize, string archiveRootPath)
        {
            this.CommandLine = commandLine;
            this.UncompressedFilesSize = uncompressedFilesSize;
            this.ArchiveRootPath = archiveRootPath;
        }
    }
}
