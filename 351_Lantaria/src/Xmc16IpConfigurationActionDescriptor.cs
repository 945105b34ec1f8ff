/// <summary>
/// Registers the XMC16 IP configuration action under a name read from the string table, and builds
/// a new Xmc16IpConfigurationAction for the node on each CreateAction call.
/// </summary>
internal class Xmc16IpConfigurationActionDescriptor : ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration.IpConfigurationActionDescriptor
{
	public Xmc16IpConfigurationActionDescriptor() : base(EncryptedStrings.GetString(14496))
	{
	}

	protected override ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration.IpConfigurationAction CreateAction(ch.AlraBex.Lantaria.Client.SystemManager.ISystemManagerNode node)
	{
		return new Xmc16IpConfigurationAction(node);
	}
}
