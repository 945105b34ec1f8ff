/*
 * Gives the client access to the analysis-parameters service: it fetches, saves and deletes
 * parameter items through request objects, and passes server change notifications on as a local
 * event. The base provider's subscribe and unsubscribe overrides hold the notification logic.
 * Subscribing opens a notification stream tied to a per-instance identifier and hands each
 * incoming notification to HandleAnalysisParameterItemChanged. That handler raises
 * AnalysisParameterItemChanged through ExecuteClientMethodSafelyAsync. Unsubscribing sends the
 * same identifier, so the server can match it to the earlier subscription.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.AnalysisParameters;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.AnalysisParameters
{
  public class AnalysisParametersProvider :
    BaseProvider<IAnalysisParametersService, IServerInformationService>,
    IAnalysisParametersProvider,
    IProvider
  {
    /// <summary>
    /// A random Guid is created once per instance, so each provider holds its own subscription. The
    /// same value must reach both the subscribe call and the unsubscribe call.
    /// </summary>
    private readonly SubscriptionsIdentifier _subscriptionsIdentifier = new (Guid.NewGuid());
    public bool AnalysisParametersSupported => true;

    public event EventHandler<IAnalysisParametersProvider, EventArgs<AnalysisParameterItemChangedNotification>> AnalysisParameterItemChanged;
    public AnalysisParametersProvider(ClientConnection<IServerInformationService> clientConnection) : base(clientConnection)
    {
    }

    public IEnumerable<IAnalysisParameterItem> GetAnalysisParameters(IEnumerable<AnalysisParameterEntityIdentifier> identifiers)
    {
      return (this.Service.GetAnalysisParameters(new GetAnalysisParametersRequest(identifiers))).Items;
    }

    public void SaveAnalysisParameter(IAnalysisParameterItem item)
    {
      this.Service.SaveAnalysisParameter(new SaveAnalysisParameterRequest(item));
    }

    public void DeleteAnalysisParameter(IAnalysisParameterItem item)
    {
      // Delete silently does nothing while disconnected, whereas get and save call the service
      // without this check.
      if (!this.IsConnected)
        return;
      this.Service.DeleteAnalysisParameter(new DeleteAnalysisParameterRequest(item));
    }

    protected override void SubscribeToServerNotifications()
    {
      // The same default CallContext goes to both the subscription call and the notification
      // handler.
      CallContext callContext = default;
      NotificationsHandler<AnalysisParameterItemChangedNotification>.HandleNotificationsAsync((this.Service.SubscribeToAnalysisParametersChanges(this._subscriptionsIdentifier, callContext)), new Action<AnalysisParameterItemChangedNotification>(this.HandleAnalysisParameterItemChanged), callContext);
    }

    protected override void UnsubscribeFromServerNotifications()
    {
      this.Service.UnsubscribeFromAnalysisParametersChanges(this._subscriptionsIdentifier);
    }

    private void HandleAnalysisParameterItemChanged(AnalysisParameterItemChangedNotification notification)
    {
      // The null-conditional invoke makes a notification with no listeners a no-op. The handler
      // runs through the base class's safe-execution wrapper rather than being called directly.
      this.ExecuteClientMethodSafelyAsync(nameof (HandleAnalysisParameterItemChanged), () => this.AnalysisParameterItemChanged?.Invoke(this, new EventArgs<AnalysisParameterItemChangedNotification>(notification)), false);
    }
  }
}
