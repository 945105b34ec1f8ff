/*
 * Static helpers that find the speed reference for a processing block and resolve a tacho input
 * channel. They unwrap a channel reference when one is present and pass null through whenever a
 * link in the chain is missing.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;

public static class Vm600HydroHelper
{
    public static IScalarDataEntity GetMachinerySpeedReference(IVm600ProcessingBlock processingBlock)
    {
        // The machine's speed reference is preferred, and the machine train's is used only when
        // the machine or its reference is null.
        var speedReference = processingBlock.GetMachine()?.SpeedReference
                             ?? processingBlock.GetMachineTrain()?.SpeedReference;
        return speedReference;
    }

    public static ITachoInputChannel GetSourceTachoInputChannel(IScalarDataEntity speedReferenceDataEntity)
    {
        // Casts the entity to IDataEntity to reach its processing block; a null entity or a block
        // that is not a VM600 block gives a null channel.
        return GetSourceTachoInputChannel((((IDataEntity)speedReferenceDataEntity)?.ProcessingBlock as IVm600ProcessingBlock)?.InputChannel);
    }

    public static ITachoInputChannel GetSourceTachoInputChannel(IInputChannel inputChannel)
    {
        // A channel reference is unwrapped to its target channel. In both branches, a channel that
        // is not a tacho channel gives null.
        return inputChannel is IInputChannelReference tachoInputChannelReference
            ? tachoInputChannelReference.InputChannel as ITachoInputChannel
            : inputChannel as ITachoInputChannel;
    }
}
