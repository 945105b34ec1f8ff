using System.IO;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public static partial class FileArchivesFactoryFactory
    {
        public static IFilesArchive GetArchive(IHdDataRepositoryIdentifier dataRepositoryIdentifier, FileAccess fileAccess,
            FileShare fileShare, DataRepositoryOptions repositoryOptions, bool createNewArchive)
        {
            return GetArchive(dataRepositoryIdentifier, fileAccess, fileShare, repositoryOptions, FileArchiveType.System, createNewArchive);
        }
    }
}
