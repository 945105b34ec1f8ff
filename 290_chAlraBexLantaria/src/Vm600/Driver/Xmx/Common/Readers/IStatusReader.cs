using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers
{
	public interface IStatusReader : IXnpReader<IStateEntityController>, IDisposable
	{
		DateTime StatusTime { get; }

		TimeSpan DifferenceBetweenDeviceAndHost { get; }

		bool HasTimeInformation { get; }

		IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> GetCurrentStatus();
	}
}
