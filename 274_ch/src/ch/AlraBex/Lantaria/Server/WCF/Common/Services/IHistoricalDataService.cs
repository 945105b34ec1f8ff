using System;
using System.ServiceModel;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;

namespace ch.AlraBex.Lantaria.Server.WCF.Common.Services
{
	[ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IHistoricalDataServiceCallback))]
	public interface IHistoricalDataService
	{
		[OperationContract(IsOneWay = true)]
		void AsyncRequest(Guid requestId, DataFilter dataFilter);

		[OperationContract(IsOneWay = true)]
		void CancelRequest(Guid requestId);
	}
}
