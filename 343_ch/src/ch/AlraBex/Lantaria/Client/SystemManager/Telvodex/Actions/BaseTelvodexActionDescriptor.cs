/*
 * Common base for the card actions. It adds no behaviour and only forwards the identifier to the
 * VM action descriptor base.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions;

public abstract class BaseTelvodexActionDescriptor : BaseVmActionDescriptor
{
	protected BaseTelvodexActionDescriptor(string identifier)
		: base(identifier)
	{
	}
}
