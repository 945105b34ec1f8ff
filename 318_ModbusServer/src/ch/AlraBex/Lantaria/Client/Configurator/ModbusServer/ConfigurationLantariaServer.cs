/*
 * Wraps a server identifier for the configurator and turns it into display text according to the
 * identifier's concrete kind. Equality compares the wrapped identifiers. The identifier is set
 * once, at construction.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
    public class ConfigurationLantariaServer : IEquatable<ConfigurationLantariaServer>
    {
        private readonly ServerIdentifier _serverIdentifier;

        public ServerIdentifier ServerIdentifier
        {
            get { return _serverIdentifier; }
        }

        public string Name
        {
            get
            {
                // Discovered and specified identifiers get their display name inserted into a
                // resource format chosen by their kind. Any other identifier kind shows its
                // display name unchanged.
                if (_serverIdentifier is DiscoveredServerIdentifier)
                {
                    return string.Format(Properties.Resources.DiscoveredLantariaServerName, _serverIdentifier.DisplayedName);
                }
                else if (_serverIdentifier is SpecifiedServerIdentifier)
                {
                    return string.Format(Properties.Resources.SpecifiedLantariaServerName, _serverIdentifier.DisplayedName);
                }

                return _serverIdentifier.DisplayedName;
            }
        }

        public string ConnectionMode
        {
            get
            {
                // Specified servers show their address or host name. Every other kind returns the
                // discovered-server resource text as it stands, with no name inserted.
                return _serverIdentifier is SpecifiedServerIdentifier
                    ? ((SpecifiedServerIdentifier)_serverIdentifier).AddressOrHostName
                    : Properties.Resources.DiscoveredLantariaServerName;
            }
        }

        public ConfigurationLantariaServer(ServerIdentifier serverIdentifier)
        {
            _serverIdentifier = serverIdentifier;
        }

        public bool Equals(ConfigurationLantariaServer other)
        {
            if (other == null)
            {
                return false;
            }

            // Equality is delegated entirely to the identifiers, so two wrappers around equal
            // identifiers are equal.
            return _serverIdentifier.Equals(other._serverIdentifier);
        }
    }
}
