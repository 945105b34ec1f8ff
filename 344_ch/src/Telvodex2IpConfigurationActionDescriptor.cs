using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;
using ch.AlraBex.Lantaria.Client.SystemManager.Belrevia.Nodes;

/// <summary>
/// Describes the IP configuration action. The node passed to CreateAction must be a
/// Telvodex2DeviceNode, or the cast throws.
/// </summary>
internal class Telvodex2IpConfigurationActionDescriptor : IpConfigurationActionDescriptor
{
	public Telvodex2IpConfigurationActionDescriptor()
		: base(KKRUKGYQPI.SEQUGERPPM(13807))
	{
	}

	protected override IpConfigurationAction CreateAction(ISystemManagerNode node)
	{
		return new Telvodex2IpConfigurationAction((Telvodex2DeviceNode)node);
	}
}
