/*
 * Adds a readable and settable signal coupling choice to a configuration node.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
    public interface IDynamicMultiSignalCouplingProcessingBlock : IConfigurationNode
    {
        SignalCoupling SelectedCoupling { get; set; }
    }
}
