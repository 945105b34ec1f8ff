/*
 * Base for single-channel factories that are restricted to standard Mpc4g2 devices.
 */
namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

public abstract class StandardSingleChannelAndProcessingFactory
    : Mpc4g2SingleChannelAndProcessingFactory
{
    /// <summary>
    /// Both conditions must hold: the base class's own compatibility test, and a check that the
    /// slot's parent is an Mpc4g2StandardDevice. Slots on other device types are rejected.
    /// </summary>
    public override bool IsCompatible(ISlot slot) => base.IsCompatible(slot) && DoesSlotBelongToStandardDevice(slot);

    private static bool DoesSlotBelongToStandardDevice(ISlot slot) => slot.Parent is Mpc4g2StandardDevice;
}
