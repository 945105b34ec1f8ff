using ch.AlraBex.Lantaria.DataManagement;

namespace ch.AlraBex.Lantaria.DataManagement.Hda
{
    /// <summary>
    /// Provides the access to the hda data related services (see <see cref="HdaDataManagementPlugin"/>)
    /// </summary>
    public sealed class HdaDataManagementPluginFactory : IDataManagementPluginFactory
    {
        /// <summary>
        /// Every call returns the same shared plugin instance, never a new one.
        /// </summary>
        public IDataManagementPlugin CreatePlugin()
        {
            return HdaDataManagementPlugin.Instance;
        }
    }
}
