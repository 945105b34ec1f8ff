using System;
using System.Collections.Generic;
using System.ServiceModel;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.WCF.Common.Services
{
	public interface IEventsServiceCallback
	{
		[OperationContract(IsOneWay = true)]
		void HandleHistoricalEvents(Guid id, IEnumerable<ILantariaEventItem> events, DataPacketIdentifier packetId, int packetNumber);
	}
}
