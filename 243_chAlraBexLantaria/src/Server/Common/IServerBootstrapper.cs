namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Bootstrapper allowing the initialization of all Lantaria.Server assemblies.
    /// </summary>
    public interface IServerBootstrapper
    {
        /// <summary>
        /// Initializes the server assemblies from the given file name.
        /// </summary>
        void Initialize(string hdfFileName);
    }
}
