using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class RebexZipFilesArchiveFactory : IFilesArchiveFactory
	{
		public IFilesArchive GetArchive(IHdDataRepositoryIdentifier dataRepositoryIdentifier, FileAccess fileAccess, FileShare fileShare, DataRepositoryOptions repositoryOptions, bool createNewArchive)
		{
			if (Directory.Exists(dataRepositoryIdentifier.GetArchivePath()))
			{
				return new NotPackedFilesArchive(dataRepositoryIdentifier.GetArchivePath(), createNewArchive);
			}
			return new RebexZipFilesArchive(dataRepositoryIdentifier.GetArchivePath(), Path.GetTempPath(), fileAccess, fileShare, repositoryOptions?.FileCompressed ?? true, createNewArchive);
		}

		public bool IsApplicable(FileArchiveType archiveType)
		{
			return archiveType == FileArchiveType.System;
		}
	}

	public class UnpackedRebexZipFilesArchiveFactory : IFilesArchiveFactory
	{
		public IFilesArchive GetArchive(IHdDataRepositoryIdentifier dataRepositoryIdentifier, FileAccess fileAccess, FileShare fileShare, DataRepositoryOptions repositoryOptions, bool createNewArchive)
		{
			return new RebexZipFilesArchive(dataRepositoryIdentifier.GetArchivePath(), Path.GetTempPath(), fileAccess, fileShare, false, createNewArchive);
		}

		public bool IsApplicable(FileArchiveType archiveType)
		{
			return archiveType == FileArchiveType.Legacy;
		}
	}
}
