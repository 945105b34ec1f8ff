/*
 * Converts a file stream from VersionFrom to VersionTo, with the surrounding zip archive available
 * during conversion.
 */
using System.IO;

namespace ch.AlraBex.Lantaria.FileVersionManagement
{
    public interface IFileVersionConverter
    {
        Version VersionFrom { get; }
        Version VersionTo { get; }

        Stream Convert(Rebex.IO.Compression.ZipArchive zipArchive, Stream stream);
    }
}
