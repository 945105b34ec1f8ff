using System;
using System.IO;
using System.Security;

using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Nodes;
using ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement;
using ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Configure
{
  /// <summary>
  /// Modifies the server service settings.
  /// </summary>
  internal class ConfigureServerServiceRequest
  {
    /// <summary>
    /// Gets or sets the server configuration.
    /// </summary>
    /// <value>The server configuration.</value>
    public string ServerConfiguration
    {
      get;
      set;
    }

    /// <summary>
    /// Gets or sets the OPC server description.
    /// </summary>
    /// <value>The OPC server description.</value>
    public OpcServerDescription OpcServerDescription
    {
      get;
      set;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ConfigureServerServiceRequest"/> class.
    /// </summary>
    /// <param name="node">The node.</param>
    public ConfigureServerServiceRequest(OpcServerNode node)
    {
      // Captures the node's provider at construction; a provider later set on the node is not seen
      // by this request.
      _serverManagementProvider = node.ServerManagementProvider;
    }

    /// <summary>
    /// Validate a configuration file.
    /// </summary>
    /// <param name="fileName">The file name.</param>
    /// <param name="localizedInvalidityMessage">Error message if file is invalid.</param>
    /// <returns>True if file is valid.</returns>
    /// <exception cref="InvalidOperationException">Thrown when the server management provider is undefined.
    /// </exception>
    public bool IsValidConfiguration(
      string fileName,
      out string localizedInvalidityMessage
    )
    {
      // Execute does not repeat this check, so a null provider fails there with a
      // NullReferenceException instead.
      if (_serverManagementProvider == null)
      {
        throw new InvalidOperationException();
      }

      // The invalidity message comes from the provider and is only meaningful when the result is
      // false.
      return _serverManagementProvider.IsValidConfiguration(
          fileName,
          out localizedInvalidityMessage);
    }

    /// <summary>
    /// Executes the operation.
    /// </summary>
    /// <exception cref="InvalidOperationException">Thrown when server configuration is undefined.</exception>
    /// <exception cref="InvalidOperationException">Thrown when the opc server description is undefined.</exception>
    public void Execute()
    {
      // Both properties must be set before Execute; they are checked before the provider is
      // called, so the provider never receives null for either.
      if (ServerConfiguration == null)
      {
        throw new InvalidOperationException(
            "Server configuration is undefined.");
      }

      if (OpcServerDescription == null)
      {
        throw new InvalidOperationException(
            "Opc server description is undefined.");
      }

      // File-access and permission failures are wrapped in ApplicationException with the same
      // message, so callers can catch one type and show e.Message; any other exception passes
      // through unwrapped.
      try
      {
        _serverManagementProvider.LoadConfiguration(
            OpcServerDescription,
            ServerConfiguration);
      }
      catch (IOException e)
      {
        throw new ApplicationException(e.Message, e);
      }
      catch (SecurityException e)
      {
        throw new ApplicationException(e.Message, e);
      }
      catch (UnauthorizedAccessException e)
      {
        throw new ApplicationException(e.Message, e);
      }
    }

    private readonly IOpcServerManagementProvider _serverManagementProvider;
  }
}
