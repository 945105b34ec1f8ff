/*
 * Exposes a Unity configuration file name and a flag for initializing assemblies.
 */
namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IServerBootstrapperOptions
    {
        string UnityConfigurationFileName { get; }

        bool InitializeAssemblies { get; }
    }
}
