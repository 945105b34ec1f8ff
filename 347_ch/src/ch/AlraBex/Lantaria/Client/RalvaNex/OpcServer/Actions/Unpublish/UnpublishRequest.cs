using System;

using ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Nodes;
using ch.AlraBex.Lantaria.HostService.Client.Core.OpcServerManagement;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Actions.Unpublish
{
  /// <summary>
  /// Captures the node's provider at construction; later provider changes on the node are not seen
  /// by this request.
  /// </summary>
  internal class UnpublishRequest
  {
    /// <summary>
    /// The application identifier of the LiveDataAccess to unpublish.
    /// </summary>
    public Guid LiveDataAccessApplicationId
    {
      get;
      set;
    }

    /// <summary>
    /// The application identifier of the HistoricalDataAccess to unpublish.
    /// </summary>
    public Guid HistoricalDataAccessApplicationId
    {
      get;
      set;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UnpublishRequest"/> class.
    /// </summary>
    /// <param name="node">The node.</param>
    public UnpublishRequest(OpcServerNode node)
    {
      _serverManagementProvider = node.ServerManagementProvider;
    }

    /// <summary>
    /// Executes the operation.
    /// </summary>
    /// <exception cref="InvalidOperationException">Thrown when the server management provider is undefined.
    /// </exception>
    public void Execute()
    {
      // The node's constructor rejects a null provider, so this check only guards requests built
      // from some other source.
      if (_serverManagementProvider == null)
      {
        throw new InvalidOperationException();
      }

      // Unlike publishing, empty identifiers are not rejected here; both values are passed to the
      // provider as they are.
      _serverManagementProvider.UnpublishServer(
          LiveDataAccessApplicationId,
          HistoricalDataAccessApplicationId);
    }

    private readonly IOpcServerManagementProvider _serverManagementProvider;
  }
}
