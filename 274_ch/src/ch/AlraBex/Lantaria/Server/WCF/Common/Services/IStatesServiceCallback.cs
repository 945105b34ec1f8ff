using System;
using System.Collections.Generic;
using System.ServiceModel;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Server.WCF.Common.Services
{
	public interface IStatesServiceCallback
	{
		[OperationContract(IsOneWay = true)]
		void HandleHistoricalStates(Guid id, IEnumerable<ILantariaStateItem> events, DataPacketIdentifier packetId, int packetNumber);
	}
}
