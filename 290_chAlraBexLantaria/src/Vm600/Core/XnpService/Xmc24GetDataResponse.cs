using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Vm600.Core.XnpService
{
	public class Xmc24GetDataResponse : Xmc16GetDataResponse
	{
		public Xmc24GetDataResponse(int moduleNumber, IEnumerable<Xmc16DataAvailabilityEvent> dataAvailabilityEvents, IEnumerable<ILantariaDataItem> dataItems, DateTime axisStartTimestamp, TimeSpan axisResolution)
			: base(moduleNumber, dataAvailabilityEvents, dataItems)
		{
			AxisStartTimestamp = axisStartTimestamp;
			AxisResolution = axisResolution;
		}

		public DateTime AxisStartTimestamp { get; }

		public TimeSpan AxisResolution { get; }
	}
}
