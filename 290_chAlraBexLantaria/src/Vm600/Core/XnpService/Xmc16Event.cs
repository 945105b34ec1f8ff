using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Core.XnpService
{
	public abstract class Xmc16Event
	{
		protected Xmc16Event(IEnumerable<DateTime> timestamps)
		{
			Timestamps = timestamps;
		}

		public IEnumerable<DateTime> Timestamps { get; }
	}
}
