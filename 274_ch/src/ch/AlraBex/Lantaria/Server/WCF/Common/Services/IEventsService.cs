using System;
using System.ServiceModel;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;

namespace ch.AlraBex.Lantaria.Server.WCF.Common.Services
{
	[ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IEventsServiceCallback))]
	public interface IEventsService
	{
		[OperationContract(IsOneWay = true)]
		void AsyncRequest(Guid requestId, EventFilter filter);

		[OperationContract(IsOneWay = true)]
		void CancelRequest(Guid requestId);
	}
}
