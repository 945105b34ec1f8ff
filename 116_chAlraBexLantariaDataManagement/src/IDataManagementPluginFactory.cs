/*
 * Declares a factory that creates a data management plugin.
 */
namespace ch.AlraBex.Lantaria.DataManagement
{
    public interface IDataManagementPluginFactory
    {
        IDataManagementPlugin CreatePlugin();
    }
}
