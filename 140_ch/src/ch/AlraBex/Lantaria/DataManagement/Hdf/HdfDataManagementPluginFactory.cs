namespace ch.AlraBex.Lantaria.DataManagement.Hdf
{
    /// <summary>
    /// Represents a factory for creating plug-ins for data management for the HDF data repository.
    /// </summary>
    public sealed class HdfDataManagementPluginFactory : IDataManagementPluginFactory
    {
        /// <summary>
        /// Create a new HDF data management plug-in.
        /// </summary>
        /// <returns>An implementation of <see cref="IDataManagementPlugin"/> for HDF data repository.</returns>
        public IDataManagementPlugin CreatePlugin()
        {
            // Every call returns the same singleton, so all callers share one plug-in and its
            // static sub-plug-ins.
            return LantariaDataManagementPlugin.Instance;
        }
    }
}
