using ch.AlraBex.Lantaria.DataManagement.Winform;
using ch.AlraBex.Lantaria.DataRepository.Database;

namespace ch.AlraBex.Lantaria.DataManagement.Database.Winform
{
    public sealed class DatabaseDataManagementWinformPluginFactory : IDataManagementWinformPluginFactory
    {
        public string FactoryName => DatabaseDataRepositoryIdentifier.DataRepositoryType.ToString();

        public IDataManagementWinformPlugin CreatePlugin()
        {
            return DatabaseDataManagementWinformPlugin.Instance;
        }
    }
}
