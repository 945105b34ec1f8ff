/*
 * Holds the command line, the total uncompressed size of the files and the archive root path, all
 * set once by the constructor and read-only afterwards.
 */
using ch.AlraBex.Lantaria.DataManagement.Common;

internal class CompressionData : ICompressionData
{
    public string CommandLine { get; }

    public long UncompressedFilesSize { get; }

    public string ArchiveRootPath { get; }

    public CompressionData(string commandLine, long uncompressedFilesSize, string archiveRootPath)
    {
        CommandLine = commandLine;
        UncompressedFilesSize = uncompressedFilesSize;
        ArchiveRootPath = archiveRootPath;
    }
}
