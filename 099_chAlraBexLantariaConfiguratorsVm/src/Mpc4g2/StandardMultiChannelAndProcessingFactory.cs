/*
 * Base for the MPC4 G2 standard dual channel factories. It narrows slot compatibility to slots
 * whose parent is an Mpc4g2StandardDevice.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public abstract class StandardMultiChannelAndProcessingFactory : MultiChannelAndProcessingFactory
{
    public override bool IsCompatible(ISlot slot)
    {
        // The base check runs first, and the device check is only evaluated when it passes.
        return base.IsCompatible(slot) && DoesSlotBelongToStandardDevice(slot);
    }

    private static bool DoesSlotBelongToStandardDevice(ISlot slot)
    {
        // A slot with any other parent, or with no parent, is reported as incompatible.
        return slot.Parent is Mpc4g2StandardDevice;
    }
}
