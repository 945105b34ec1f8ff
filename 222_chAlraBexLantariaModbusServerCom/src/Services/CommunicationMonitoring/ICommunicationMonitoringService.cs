using System.Collections.Generic;
using System.ServiceModel;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ProtoBuf.Grpc;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.CommunicationMonitoring;

[ServiceContract]
public interface ICommunicationMonitoringService : IService
{
    [OperationContract]
    void StartMonitoring();

    [OperationContract]
    void StopMonitoring();

    [OperationContract]
    IAsyncEnumerable<CommunicationMonitoringEvent> SubscribeToCommunicationMonitoringEvent(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default);

    [OperationContract]
    void UnsubscribeFromLicenseStateChanges(SubscriptionsIdentifier subscriptionsIdentifier);
}
