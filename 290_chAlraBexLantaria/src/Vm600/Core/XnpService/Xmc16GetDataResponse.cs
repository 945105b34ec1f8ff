using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Vm600.Core.XnpService
{
	public class Xmc16GetDataResponse : GetDataResponse
	{
		public Xmc16GetDataResponse(int moduleNumber, IEnumerable<Xmc16DataAvailabilityEvent> dataAvailabilityEvents, IEnumerable<ILantariaDataItem> dataItems)
			: base(dataAvailabilityEvents, dataItems)
		{
			ModuleNumber = moduleNumber;
		}

		public int ModuleNumber { get; }
	}
}
