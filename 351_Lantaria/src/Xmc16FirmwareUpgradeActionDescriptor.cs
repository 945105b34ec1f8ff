/// <summary>
/// Registers the XMC16 firmware upgrade action under a name read from the string table, and creates
/// a new Xmc16FirmwareUpgradeAction for the node on each CreateAction call.
/// </summary>
internal class Xmc16FirmwareUpgradeActionDescriptor : ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade.FirmwareUpgradeActionDescriptor
{
	public Xmc16FirmwareUpgradeActionDescriptor() : base(EncryptedStrings.GetString(14382))
	{
	}

	protected override ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.FirmwareUpgrade.FirmwareUpgradeAction CreateAction(ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode node)
	{
		return new Xmc16FirmwareUpgradeAction(node);
	}
}
