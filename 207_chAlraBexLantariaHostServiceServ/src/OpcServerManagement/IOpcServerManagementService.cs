using System.Collections.Generic;
using System.ServiceModel;

using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;

using ProtoBuf.Grpc;


namespace ch.AlraBex.Lantaria.HostService.Services.OpcServerManagement;


/// <summary>
///     Defines operations which the OPC server management service can serve.
/// </summary>
[ServiceContract]
public interface IOpcServerManagementService:
    IService
{
    /// <summary>
    ///     Gets the server's description.
    /// </summary>
    /// <returns>An instance of <see cref="GetServersDescriptionsReply" /> containing the protocol description.</returns>
    [OperationContract]
    GetServersDescriptionsReply GetServersDescriptions();

    /// <summary>
    ///     Publish the server.
    /// </summary>
    /// <param name="request">Instance of <see cref="PublishServerRequest" /> containing the configuration id.</param>
    [OperationContract]
    void PublishServer(PublishServerRequest request);

    /// <summary>
    ///     Unpublish the server.
    /// </summary>
    /// <param name="request">Instance of <see cref="UnpublishServerRequest" /> containing the configuration id.</param>
    [OperationContract]
    void UnpublishServer(UnpublishServerRequest request);

    /// <summary>
    ///     Gets the server's state.
    /// </summary>
    /// <param name="request">Instance of <see cref="GetServerStateRequest" /> containing the configuration id.</param>
    /// <returns>An instance of <see cref="GetServerStateReply" /> containing the server's state.</returns>
    [OperationContract]
    GetServerStateReply GetServerState(GetServerStateRequest request);

    /// <summary>
    ///     Delete server.
    /// </summary>
    /// <param name="request">Instance of <see cref="DeleteServerRequest" /> containing the <see cref="Guid" />.</param>
    [OperationContract]
    void DeleteServer(DeleteServerRequest request);

    /// <summary>
    ///     Validates if the configuration is valid together with the respective system and create.
    /// </summary>
    /// <param name="request">Instance of <see cref="GetMessageIfInvalidConfigurationRequest" /> containing the configuration.</param>
    [OperationContract]
    GetMessageIfInvalidConfigurationReply GetMessageIfInvalidConfiguration(GetMessageIfInvalidConfigurationRequest request);

    /// <summary>
    ///     Load a file with a previously saved server configuration.
    /// </summary>
    /// <param name="request">
    ///     Instance of <see cref="LoadConfigurationRequest" /> containing the path where to store the file.
    /// </param>
    [OperationContract]
    void LoadConfiguration(LoadConfigurationRequest request);

    /// <summary>
    ///     Create a subscription to server state changes.
    /// </summary>
    /// <param name="subscriptionsIdentifier">The ID of subscriptions.</param>
    /// <param name="callContext">The call context.</param>
    /// <returns>A sequence of <see cref="ServerStateChangeNotification"/>.</returns>
    [OperationContract]
    IAsyncEnumerable<ServerStateChangeNotification> SubscribeToServerStateChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default);

    /// <summary>
    ///     Remove a subscription to server state changes.
    /// </summary>
    /// <param name="subscriptionsIdentifier">The ID of subscriptions.</param>
    [OperationContract]
    void UnsubscribeFromServerStateChanges(SubscriptionsIdentifier subscriptionsIdentifier);
}
