/*
 * Single-channel factory for the SIL speed processing block that narrows compatibility and adds a
 * tacho input as an auxiliary channel. A slot qualifies only if the SIL base check passes, the
 * slot is the first one for its descriptor, and the device has no auxiliary input channel yet.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    public class SilSpeedChannelFactory : SilSingleChannelAndProcessingFactory
    {
        public override ProcessingBlockDescriptor Descriptor =>
            Mpc4g2SilSpeedProcessingBlock.Descriptor;

        public override bool IsCompatible(ISlot slot)
        {
            if (!base.IsCompatible(slot))
            {
                return false;
            }

            // For example, if the descriptor's first slot index is 0, the slot at index 0 passes
            // and a slot at index 2 is refused.
            if (slot.OwningCollection.Descriptor.GetFirstSlotIndexForDescriptor(slot.Descriptor) != slot.Index)
            {
                return false;
            }

            // The cast holds because the base check already required an Mpc4g2SilDevice parent.
            if (((Mpc4g2SilDevice)slot.Parent).GetInputChannels<IMpc4g2AuxiliaryInputChannel>().Any())
            {
                return false;
            }

            return true;
        }

        protected override Mpc4g2ProcessingBlock BuildProcessing()
        {
            return new Mpc4g2SilSpeedProcessingBlock();
        }

        protected override IMpc4g2InputChannel BuildAuxiliaryChannel(
            SingleChannelProperties singleChannelProperties)
        {
            // The tacho channel takes the slot's own sensor chain and sensor orientation.
            var tachoInputChannel = new Mpc4g2TachoInputChannel(singleChannelProperties.OwnSensorChain)
            {
                SensorOrientation = singleChannelProperties.OwnSensorOrientation
            };
            return tachoInputChannel;
        }
    }
}
