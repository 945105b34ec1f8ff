namespace ch.AlraBex.Lantaria.DataManagement.Common;

/// <summary>
/// Exposes the metadata describing a compressed archive created by data management.
/// </summary>
public interface ICompressionData
{
    /// <summary>
    /// Gets the absolute path to the compression archive.
    /// </summary>
    string ArchiveRootPath { get; }

    /// <summary>
    /// Gets the command line used to run the compression tool.
    /// </summary>
    string CommandLine { get; }

    /// <summary>
    /// Gets the aggregated size, in bytes, of the files that were uncompressed during the decompression operation.
    /// </summary>
    long UncompressedFilesSize { get; }
}
