using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsModule : IDevice, IBooleanEntityProvider
	{
		string SerialNumber { get; }

		TimeSpan StandardUpdateRate { get; }

		IEnumerable<DmsLogicalFunction> LogicalFunctions { get; }

		IEnumerable<DmsRelay> Relays { get; }
	}
}
