using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public interface IXmxDynamicInputChannel : IXmxInputChannel, IVm600DynamicInputChannel
	{
		PhysicalValue HighPassAnalogFilter { get; }
	}
}
