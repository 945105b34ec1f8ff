/*
 * Identifies a states file by group name, configuration revision and standard file name.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    public interface IHdStatesFileInfo
    {
        string GroupName { get; }
        int ConfigurationRevision { get; }
        string StandardFileName { get; }
    }
}
