using System;

using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Nodes;
using ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Publish
{
  internal class PublishRequest
  {
    /// <summary>
    /// The application identifier of the LiveDataAccess to publish.
    /// </summary>
    public Guid LiveDataAccessApplicationId
    {
      get;
      set;
    }

    /// <summary>
    /// The application identifier of the HistoricalDataAccess to publish.
    /// </summary>
    public Guid HistoricalDataAccessApplicationId
    {
      get;
      set;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PublishRequest"/> class.
    /// </summary>
    /// <param name="node">The node.</param>
    public PublishRequest(OpcServerNode node)
    {
      _serverManagementProvider = node.ServerManagementProvider;
    }

    /// <summary>
    /// Executes the operation.
    /// </summary>
    /// <exception cref="InvalidOperationException">Thrown when no LiveDataApplicationId or HistoricalDataApplicationId is defined.</exception>
    /// <exception cref="InvalidOperationException">Thrown when the server management provider is undefined.
    /// </exception>
    public void Execute()
    {
      // At least one identifier must be set; a request with only live or only historical access is
      // accepted.
      if (LiveDataAccessApplicationId == Guid.Empty
          && HistoricalDataAccessApplicationId == Guid.Empty)
      {
        throw new InvalidOperationException(
            "No application identifier provided.");
      }

      // The node's constructor rejects a null provider, so this normally guards only other sources
      // of the provider.
      if (_serverManagementProvider == null)
      {
        throw new InvalidOperationException();
      }

      // An identifier left at Guid.Empty is passed through unchanged for the provider to
      // interpret.
      _serverManagementProvider.PublishServer(
          LiveDataAccessApplicationId,
          HistoricalDataAccessApplicationId);
    }

    private readonly IOpcServerManagementProvider _serverManagementProvider;
  }
}
