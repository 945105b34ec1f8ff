// Stands in for Rebex ZipArchive: adding a file from disk under its own name at the archive root.
using System;
using System.IO;

namespace Rebex.IO.Compression
{
	public partial class ZipArchive
	{
		public void AddFile(string sourcePath)
		{
			if (sourcePath == null)
			{
				throw new ArgumentNullException("sourcePath");
			}
			using (FileStream sourceStream = File.OpenRead(sourcePath))
			{
				AddFile(sourceStream, Path.GetFileName(sourcePath));
			}
		}
	}
}
