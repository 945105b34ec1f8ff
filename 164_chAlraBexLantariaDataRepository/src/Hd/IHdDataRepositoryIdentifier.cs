/*
 * Extends the repository identifier with a method returning the archive path.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public interface IHdDataRepositoryIdentifier : IDataRepositoryIdentifier
    {
        string GetArchivePath();
    }
}
