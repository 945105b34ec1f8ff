// Stands in for Rebex ZipArchive: opening an archive file that is created when it does not exist yet.
using System.IO;

namespace Rebex.IO.Compression
{
	public partial class ZipArchive
	{
		public ZipArchive(string archivePath)
			: this(archivePath, File.Exists(archivePath) ? ArchiveOpenMode.Open : ArchiveOpenMode.Create)
		{
		}
	}
}
