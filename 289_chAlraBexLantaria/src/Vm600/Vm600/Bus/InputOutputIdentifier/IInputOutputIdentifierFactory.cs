/*
 * Lets a factory report whether it handles an input channel and build the bus input/output
 * identifier for that channel.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;

namespace ch.AlraBex.Lantaria.Vm600.Vm600.Bus.InputOutputIdentifier
{
    public interface IInputOutputIdentifierFactory
    {
        bool IsApplicable(IInputChannel inputChannel);

        /// <summary>
        /// The type name is fully qualified because InputOutputIdentifier here would resolve to the
        /// enclosing namespace.
        /// </summary>
        ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors.InputOutputIdentifier GetIdentifier(IInputChannel inputChannel);
    }
}
