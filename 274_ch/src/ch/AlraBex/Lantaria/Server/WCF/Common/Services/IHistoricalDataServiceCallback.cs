using System;
using System.Collections.Generic;
using System.ServiceModel;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Server.WCF.Common.Services
{
	public interface IHistoricalDataServiceCallback
	{
		[OperationContract(IsOneWay = true)]
		void HandleHistoricalData(Guid requestId, List<ILantariaDataItem> data, IEnumerable<DecimationInformation> decimationInformation, DataPacketIdentifier packageId, int packetNumber);
	}
}
