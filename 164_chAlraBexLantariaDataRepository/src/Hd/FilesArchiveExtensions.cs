using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class FilesArchiveExtensions
	{
		public static bool TryOpenFile(this IFilesArchive filesArchive, string filePath, out Stream stream, bool readOnly, FileArchiveStreamMode requestedStreamMode, long internalEndOfFile = -1L)
		{
			return filesArchive.TryOpenFile(filePath, out stream, out FileArchiveStreamMode _, readOnly, requestedStreamMode, internalEndOfFile);
		}
	}
}
