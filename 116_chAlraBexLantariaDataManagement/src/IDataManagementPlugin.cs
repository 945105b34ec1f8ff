/*
 * Declares a data management plugin that names its repository type and supplies an identifier
 * provider along with copy, purge, statistics and backup plugins.
 */
using ch.AlraBex.Lantaria.DataManagement;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public interface IDataManagementPlugin
    {
    #region " properties "
        DataRepositoryType DataRepositoryType { get;}
        IDataRepositoryIdentifierProvider DataRepositoryIdentifierProvider { get; }
        CopyPlugin            Copy                      { get; }
        PurgePlugin           Purge                     { get; }
        StatisticsPlugin      Statistics                { get; }
        BackupPlugin          Backup                    { get; }
    #endregion

    }
}
