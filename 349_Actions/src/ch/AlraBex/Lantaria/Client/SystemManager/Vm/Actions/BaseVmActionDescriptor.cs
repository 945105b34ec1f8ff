using ch.AlraBex.Lantaria.Client.SystemManager.Actions;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions
{
	public abstract class BaseVmActionDescriptor : BaseActionDescriptorOld
	{
		protected BaseVmActionDescriptor(string identifier)
			: base(identifier)
		{
		}
	}
}
