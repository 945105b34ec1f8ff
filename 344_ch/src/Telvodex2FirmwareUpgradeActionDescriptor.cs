/*
 * Registers the firmware upgrade action for this card type under a fixed name. Each CreateAction
 * call builds a new Telvodex2FirmwareUpgradeAction for the given node, and the node's type is only
 * checked later, when the action connects.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade;

internal class Telvodex2FirmwareUpgradeActionDescriptor : FirmwareUpgradeActionDescriptor
{
	public Telvodex2FirmwareUpgradeActionDescriptor()
		: base(KKRUKGYQPI.SEQUGERPPM(13444))
	{
	}

	protected override FirmwareUpgradeAction CreateAction(ISystemManagerNode node)
	{
		return new Telvodex2FirmwareUpgradeAction(node);
	}
}
