/*
 * Base for SIL multi-channel factories. A slot is compatible only when the inherited
 * MultiChannelAndProcessingFactory check passes and the slot's parent is an Mpc4g2SilDevice.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelAndProcessingFactory;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public abstract class SilMultiChannelAndProcessingFactory : MultiChannelAndProcessingFactory
    {
        public override bool IsCompatible(ISlot slot)
        {
            // The base check runs first; when it fails, && skips the parent test.
            return base.IsCompatible(slot)
                && DoesSlotBelongToSilDevice(slot);
        }

        private static bool DoesSlotBelongToSilDevice(ISlot slot)
        {
            return slot.Parent is Mpc4g2SilDevice;
        }
    }
}
