/*
 * Declares the analysis-parameter contract in two halves. Plain request/reply calls read, save and
 * delete parameters. A streaming pair lets a caller subscribe to change notifications, delivered
 * as an async sequence, and later unsubscribe.
 */
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Communication.Declarations;
using ProtoBuf.Grpc;
using System.Collections.Generic;
using System.ServiceModel;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.AnalysisParameters
{
    [ServiceContract]
    public interface IAnalysisParametersService : IService
    {
        // Request / reply
        [OperationContract]
        GetAnalysisParametersReply GetAnalysisParameters(GetAnalysisParametersRequest request);

        [OperationContract]
        void SaveAnalysisParameter(SaveAnalysisParameterRequest request);

        [OperationContract]
        void DeleteAnalysisParameter(DeleteAnalysisParameterRequest request);

        // Streaming
        [OperationContract]
        IAsyncEnumerable<AnalysisParameterItemChangedNotification> SubscribeToAnalysisParametersChanges(SubscriptionsIdentifier subscriptionsIdentifier,
            CallContext callContext = default);

        /// <summary>
        /// Ends the stream opened by SubscribeToAnalysisParametersChanges, so it should be given
        /// the same SubscriptionsIdentifier that was used to subscribe.
        /// </summary>
        [OperationContract]
        void UnsubscribeFromAnalysisParametersChanges(SubscriptionsIdentifier subscriptionsIdentifier);
    }
}
