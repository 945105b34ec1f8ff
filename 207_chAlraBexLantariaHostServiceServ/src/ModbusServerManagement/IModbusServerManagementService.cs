using System.Collections.Generic;
using System.ServiceModel;

using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;

using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.HostService.Services.ModbusServerManagement;

/// <summary>
///     Defines operations which the modbus server management service can serve.
/// </summary>
[ServiceContract]
public interface IModbusServerManagementService:
    IService
{
    /// <summary>
    ///     Gets the server's description.
    /// </summary>
    /// <returns>An instance of <see cref="GetServersDescriptionsReply" /> containing the protocol description.</returns>
    [OperationContract]
    GetServersDescriptionsReply GetServersDescriptions();

    /// <summary>
    ///     Start the server.
    /// </summary>
    /// <param name="request">Instance of <see cref="StartServerRequest" /> containing the configuration id.</param>
    [OperationContract]
    void StartServer(StartServerRequest request);

    /// <summary>
    ///     Stops the server.
    /// </summary>
    /// <param name="request">Instance of <see cref="StopServerRequest" /> containing the configuration id.</param>
    [OperationContract]
    void StopServer(StopServerRequest request);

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
    ///     Create and save the server configuration.
    /// </summary>
    /// <param name="request">
    ///     Instance of <see cref="CreateServerRequest" /> containing the configuration and local use flag.
    /// </param>
    [OperationContract]
    void CreateServer(CreateServerRequest request);

    /// <summary>
    ///     Validates if the configuration is valid.
    /// </summary>
    /// <param name="request">Instance of <see cref="IsValidConfigurationRequest" /> containing the configuration.</param>
    /// <returns>An instance of <see cref="IsValidConfigurationReply" />.</returns>
    [OperationContract]
    IsValidConfigurationReply IsValidConfiguration(IsValidConfigurationRequest request);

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
