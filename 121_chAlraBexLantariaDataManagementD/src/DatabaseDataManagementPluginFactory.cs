namespace ch.AlraBex.Lantaria.DataManagement.Database
{
    public sealed class DatabaseDataManagementPluginFactory : IDataManagementPluginFactory
    {
        public IDataManagementPlugin CreatePlugin()
        {
            return DatabaseDataManagementPlugin.Instance;
        }
    }
}
