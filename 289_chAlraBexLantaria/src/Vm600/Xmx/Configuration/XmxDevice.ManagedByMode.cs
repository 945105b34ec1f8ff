using ch.AlraBex.Lantaria.Common.Configuration.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public abstract partial class XmxDevice
	{
		public Vm600ManagedByMode ManagedByMode => Vm600ManagedByMode.Server;
	}
}
