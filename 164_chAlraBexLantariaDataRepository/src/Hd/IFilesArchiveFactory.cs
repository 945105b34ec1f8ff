using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IFilesArchiveFactory
	{
		IFilesArchive GetArchive(IHdDataRepositoryIdentifier dataRepositoryIdentifier, FileAccess fileAccess, FileShare fileShare, DataRepositoryOptions repositoryOptions, bool createNewArchive);

		bool IsApplicable(FileArchiveType archiveType);
	}
}
