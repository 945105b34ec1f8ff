/*
 * Maps the six Mpc4g2 input IDs of an input channel to their bus input/output identifiers: the
 * four dynamic inputs go to InputChannel1 through InputChannel4, and the two auxiliary inputs go
 * to the tacho channels.
 */
using System;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Mpc4g2.Bus;
using ch.AlraBex.Lantaria.Vm600.Vm600.Bus.InputOutputIdentifier;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Bus
{
    public class Mpc4g2InputOutputIdentifierFactory : IInputOutputIdentifierFactory
    {
        /// <summary>
        /// GetIdentifier casts without testing, so a channel that fails this check throws
        /// InvalidCastException there.
        /// </summary>
        public bool IsApplicable(IInputChannel inputChannel)
        {
            return inputChannel is IMpc4g2InputChannel;
        }

        public InputOutputIdentifier GetIdentifier(IInputChannel inputChannel)
        {
            // For example, AuxInput2 yields Mpc4g2BusDefinition.TachoInputChannel2.
            switch (((IMpc4g2InputChannel) inputChannel).InputId)
            {
                case Mpc4g2InputId.DynInput1:
                    return Mpc4g2BusDefinition.InputChannel1;
                case Mpc4g2InputId.DynInput2:
                    return Mpc4g2BusDefinition.InputChannel2;
                case Mpc4g2InputId.DynInput3:
                    return Mpc4g2BusDefinition.InputChannel3;
                case Mpc4g2InputId.DynInput4:
                    return Mpc4g2BusDefinition.InputChannel4;
                case Mpc4g2InputId.AuxInput1:
                    return Mpc4g2BusDefinition.TachoInputChannel1;
                case Mpc4g2InputId.AuxInput2:
                    return Mpc4g2BusDefinition.TachoInputChannel2;
                default:
                    // Any other input ID value, including an undefined enum number, ends here.
                    throw new ArgumentOutOfRangeException("inputChannel", "Unexpected Mpc4g2 input id");
            }
        }
    }
}
