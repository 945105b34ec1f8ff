using System;
using System.ServiceModel;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;

namespace ch.AlraBex.Lantaria.Server.WCF.Common.Services
{
	[ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IStatesServiceCallback))]
	public interface IStatesService
	{
		[OperationContract(IsOneWay = true)]
		void AsyncRequest(Guid requestId, StatesFilter filter);

		[OperationContract(IsOneWay = true)]
		void CancelRequest(Guid requestId);
	}
}
