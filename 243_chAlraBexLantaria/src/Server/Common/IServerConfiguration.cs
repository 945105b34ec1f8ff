/*
 * Read-only server configuration: reference clock, global settings and host configuration;
 * IServerConfigurationManager exposes it.
 */
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IServerConfiguration
    {
        IReferenceClockConfiguration ClockConfiguration { get; }

        IServerGlobalConfiguration GlobalConfiguration { get; }

        HostConfiguration HostConfiguration { get; }
    }
}
