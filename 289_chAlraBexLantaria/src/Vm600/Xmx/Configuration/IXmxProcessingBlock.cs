/*
 * VM600 processing block that exposes its device as the IXmxDevice interface rather than the
 * concrete XmxDevice.
 */
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public interface IXmxProcessingBlock : IVm600ProcessingBlock
{
    IXmxDevice Device { get; }
}
