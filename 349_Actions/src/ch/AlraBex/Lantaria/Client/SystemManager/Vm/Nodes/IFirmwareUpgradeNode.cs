namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes
{
	public interface IFirmwareUpgradeNode
	{
		string FirmwareFileFilter { get; }

		string FirmwareFolder { get; }
	}
}
