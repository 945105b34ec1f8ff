using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.IpConfiguration
{
	internal class TelvodexIpConfigurationActionDescriptor : IpConfigurationActionDescriptor
	{
		public TelvodexIpConfigurationActionDescriptor()
			: base("TelvodexIpConfigurationAction")
		{
		}

		protected override IpConfigurationAction CreateAction(ISystemManagerNode node)
		{
			return new TelvodexIpConfigurationAction((TelvodexDeviceNode)node);
		}
	}
}
