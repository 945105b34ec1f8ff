/*
 * Forwards analysis-parameter reads, saves, deletes and change subscriptions to the remote
 * service. Each call goes through the base class's ExecuteRemoteMethodSafely, with the method name
 * and a lambda that calls the same method on the remote interface. Methods with no reply use the
 * non-generic overload. A subscription returns an asynchronous stream of change notifications, and
 * the caller ends it by passing the same SubscriptionsIdentifier to
 * UnsubscribeFromAnalysisParametersChanges.
 */
using System.Collections.Generic;
using System.Threading;

using ProtoBuf.Grpc;

using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.AnalysisParameters;

namespace ch.AlraBex.Lantaria.Server.Communication.Client.ServiceProxies
{
	/// <summary>
	/// Client service proxy for the AnalysisParametersService
	/// </summary>
	public class AnalysisParametersServiceProxy : ServiceProxy<IAnalysisParametersService>, IAnalysisParametersService
	{
		public AnalysisParametersServiceProxy(ServiceConnection serviceConnection, CancellationToken cancellationToken): base(serviceConnection, cancellationToken)
		{

		}

		public GetAnalysisParametersReply GetAnalysisParameters(GetAnalysisParametersRequest request)
		{
			return ExecuteRemoteMethodSafely<GetAnalysisParametersReply>("GetAnalysisParameters", r => r.GetAnalysisParameters(request));
		}

		public void SaveAnalysisParameter(SaveAnalysisParameterRequest request)
		{
			ExecuteRemoteMethodSafely("SaveAnalysisParameter", r => r.SaveAnalysisParameter(request));
		}

		public void DeleteAnalysisParameter(DeleteAnalysisParameterRequest request)
		{
			ExecuteRemoteMethodSafely("DeleteAnalysisParameter", r => r.DeleteAnalysisParameter(request));
		}

		public IAsyncEnumerable<AnalysisParameterItemChangedNotification> SubscribeToAnalysisParametersChanges(SubscriptionsIdentifier subscriptionsIdentifier, CallContext callContext = default)
		{
			// The CallContext, which is default when the caller omits it, is passed unchanged to
			// the remote call, and the resulting stream is returned as is for the caller to
			// enumerate.
			return ExecuteRemoteMethodSafely("SubscribeToAnalysisParametersChanges", service => service.SubscribeToAnalysisParametersChanges(subscriptionsIdentifier, callContext));
		}

		public void UnsubscribeFromAnalysisParametersChanges(SubscriptionsIdentifier subscriptionsIdentifier)
		{
			ExecuteRemoteMethodSafely("UnsubscribeFromAnalysisParametersChanges", s => s.UnsubscribeFromAnalysisParametersChanges(subscriptionsIdentifier));
		}
	}
}
