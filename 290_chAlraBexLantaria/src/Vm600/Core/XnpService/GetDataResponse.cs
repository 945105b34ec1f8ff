using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Vm600.Core.XnpService
{
	public abstract class GetDataResponse
	{
		protected GetDataResponse(IEnumerable<Xmc16DataAvailabilityEvent> dataAvailabilityEvents, IEnumerable<ILantariaDataItem> dataItems)
		{
			DataAvailabilityEvents = dataAvailabilityEvents?.ToArray();
			DataItems = dataItems?.ToArray() ?? new ILantariaDataItem[0];
		}

		public IEnumerable<Xmc16DataAvailabilityEvent> DataAvailabilityEvents { get; }

		public IEnumerable<ILantariaDataItem> DataItems { get; }
	}
}
