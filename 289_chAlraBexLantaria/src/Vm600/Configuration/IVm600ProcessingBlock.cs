/*
 * Makes a VM600 processing block both a point processing block and a point, with read-only access
 * to its input channel and card.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
    public interface IVm600ProcessingBlock : IPointProcessingBlock, IPoint
    {
        IInputChannel InputChannel { get; }
        IVm600Card Device { get; }
    }
}
