using System.Collections.Generic;
using System.ServiceModel;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;

[ServiceContract]
public interface IConfigurationService : IService
{
    [OperationContract]
    GetActiveConfigurationReply GetActiveConfiguration();

    [OperationContract]
    GetLantariaActiveConfigurationReply GetLantariaActiveConfiguration();

    [OperationContract]
    IAsyncEnumerable<ActiveConfigurationChangeNotification> SubscribeToActiveConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default);

    [OperationContract]
    void UnsubscribeFromActiveConfigurationChanges(SubscriptionsIdentifier subscriptionsIdentifier);
}
