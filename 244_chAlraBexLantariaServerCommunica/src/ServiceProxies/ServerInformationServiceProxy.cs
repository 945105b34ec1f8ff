/*
 * Client-side implementation of IServerInformationService that forwards each member to a remote
 * service instance through the ServiceProxy base class. Each method hands the base helper its own
 * name via nameof and a lambda that calls the same member on the service, passing arguments and
 * any CallContext along unchanged. Members with a result return whatever the helper yields, and
 * void members ignore it. Hello alone goes through a separate helper.
 */
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;
using ProtoBuf.Grpc;
using System.Collections.Generic;
using System.Threading;

namespace ch.AlraBex.Lantaria.Server.Communication.Client.ServiceProxies;

public class ServerInformationServiceProxy : 
    ServiceProxy<IServerInformationService>, IServerInformationService
{
    /// <summary>
    /// Connection and cancellation token go straight to the base constructor; this class declares
    /// no fields of its own.
    /// </summary>
    public ServerInformationServiceProxy(
        ServiceConnection serviceConnection
        , CancellationToken cancellationToken
        ) : base(serviceConnection, cancellationToken)
    {
    }

    public GetInformalVersionReply GetInformalVersion()
    {
        // nameof keeps the label given to the helper in step with the method if it is renamed;
        // here it is "GetInformalVersion".
        return ExecuteRemoteMethodSafely(nameof(GetInformalVersion), s => s.GetInformalVersion());
    }

    public GetInterfaceVersionReply GetInterfaceVersion()
    {
        return ExecuteRemoteMethodSafely(nameof(GetInterfaceVersion), s => s.GetInterfaceVersion());
    }

    public GetLiveDataSupportReply GetLiveDataSupport()
    {
        return ExecuteRemoteMethodSafely(nameof(GetLiveDataSupport), s => s.GetLiveDataSupport());
    }

    public GetHistoricalDataSupportReply GetHistoricalDataSupport()
    {
        return ExecuteRemoteMethodSafely(nameof(GetHistoricalDataSupport), s => s.GetHistoricalDataSupport());
    }

    public GetStaticDataSupportReply GetStaticDataSupport()
    {
        return ExecuteRemoteMethodSafely(nameof(GetStaticDataSupport), s => s.GetStaticDataSupport());
    }

    public GetDynamicDataSupportReply GetDynamicDataSupport()
    {
        return ExecuteRemoteMethodSafely(nameof(GetDynamicDataSupport), s => s.GetDynamicDataSupport());
    }

    public void Connect(ConnectRequest request, CallContext callContext = default)
    {
        // The lambda captures request and callContext and passes both on unchanged, so a default
        // CallContext reaches the service as default.
        ExecuteRemoteMethodSafely(nameof(Connect), s => s.Connect(request, callContext));
    }

    public void Disconnect(CallContext callContext = default)
    {
        ExecuteRemoteMethodSafely(nameof(Disconnect), s => s.Disconnect(callContext));
    }

    public IsAuthorizedClientReply IsAuthorizedClient(IsAuthorizedClientRequest request)
    {
        return ExecuteRemoteMethodSafely(nameof(IsAuthorizedClient), s => s.IsAuthorizedClient(request));
    }

    public GetTimeZoneInfoReply GetTimeZoneInfo()
    {
        return ExecuteRemoteMethodSafely(nameof(GetTimeZoneInfo), s => s.GetTimeZoneInfo());
    }

    public GetConfigurationIdentifierReply GetConfigurationIdentifier()
    {
        return ExecuteRemoteMethodSafely(nameof(GetConfigurationIdentifier), s => s.GetConfigurationIdentifier());
    }

    public void SetConfigurationIdentifier(SetConfigurationIdentifierRequest request)
    {
        ExecuteRemoteMethodSafely(nameof(SetConfigurationIdentifier), s => s.SetConfigurationIdentifier(request));
    }

    public GetInstanceNameReply GetInstanceName()
    {
        return ExecuteRemoteMethodSafely(nameof(GetInstanceName), s => s.GetInstanceName());
    }

    public IAsyncEnumerable<ServerTimezoneInfoChangeNotification> SubscribeToServerTimezoneInfoChanges(
        Lantaria.Communication.SubscriptionsIdentifier subscriptionsIdentifier
        , CallContext callContext = default
        )
    {
        // The notification stream from the remote call is returned as is; this method does not
        // enumerate it, so reading the notifications is left to the caller.
        return ExecuteRemoteMethodSafely(
        nameof(SubscribeToServerTimezoneInfoChanges)
        , service => service.SubscribeToServerTimezoneInfoChanges(subscriptionsIdentifier, callContext)
        );
    }

    public void UnsubscribeFromServerTimezoneInfoChanges(Lantaria.Communication.SubscriptionsIdentifier subscriptionsIdentifier)
    {
        // Only the identifier is passed on; unlike the subscribe call, no CallContext is taken or
        // forwarded.
        ExecuteRemoteMethodSafely(
            nameof(UnsubscribeFromServerTimezoneInfoChanges)
            , service => service.UnsubscribeFromServerTimezoneInfoChanges(subscriptionsIdentifier)
            );
    }

    public IAsyncEnumerable<ServerRestartNotification> SubscribeToServerRestart(
        Lantaria.Communication.SubscriptionsIdentifier subscriptionsIdentifier
        , CallContext callContext = default
        )
    {
        return ExecuteRemoteMethodSafely(
        nameof(SubscribeToServerRestart)
        , service => service.SubscribeToServerRestart(subscriptionsIdentifier, callContext)
        );
    }

    public void UnsubscribeFromServerRestart(Lantaria.Communication.SubscriptionsIdentifier subscriptionsIdentifier)
    {
        ExecuteRemoteMethodSafely(
            nameof(UnsubscribeFromServerRestart)
            , service => service.UnsubscribeFromServerRestart(subscriptionsIdentifier)
            );
    }

    public void Hello()
    {
        // The null-conditional turns the lambda into a no-op when the helper supplies a null
        // service, so this lambda does not throw in that case.
        ExecuteHelloMethodSafely(nameof(Hello), s => s?.Hello());
    }
}
