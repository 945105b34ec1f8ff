/*
 * Wraps a server identifier for the configurator so servers can be shown and compared. Name fills
 * a resource template chosen by whether the identifier is discovered or specified, and falls back
 * to the plain displayed name for any other kind. ConnectionMode gives the address or host name of
 * a specified server. For any other kind it gives the discovered-server resource text. Equality is
 * delegated entirely to the wrapped identifier.
 */
using ch.AlraBex.Lantaria.Communication;
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcServer
{
  public class ConfigurationLantariaServer : IEquatable<ConfigurationLantariaServer>
  {
    private readonly ServerIdentifier _serverIdentifier;
    public ServerIdentifier ServerIdentifier
    {
      get
      {
        return _serverIdentifier;
      }
    }

    public string Name
    {
      get
      {
        if (_serverIdentifier is DiscoveredServerIdentifier)
        {
          return string.Format(Properties.Resources.DiscoveredLantariaServerName, _serverIdentifier.DisplayedName);
        }
        if (_serverIdentifier is SpecifiedServerIdentifier)
        {
          return string.Format(Properties.Resources.SpecifiedLantariaServerName, _serverIdentifier.DisplayedName);
        }
        else
        {
          return _serverIdentifier.DisplayedName;
        }
      }
    }

    public string ConnectionMode
    {
      get
      {
        // Only specified identifiers carry an address, so the cast is done only after this type
        // test.
        if (_serverIdentifier is SpecifiedServerIdentifier)
        {
          return ((SpecifiedServerIdentifier)_serverIdentifier).AddressOrHostName;
        }
        else
        {
          return Properties.Resources.DiscoveredLantariaServerName;
        }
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

      // Two wrappers are equal exactly when their identifiers are equal, whatever their Name text.
      return _serverIdentifier.Equals(other._serverIdentifier);
    }
  }
}
