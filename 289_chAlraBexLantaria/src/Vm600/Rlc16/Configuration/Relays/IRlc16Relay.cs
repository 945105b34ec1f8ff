/*
 * Extends a relay with its RLC16 device and a settable boolean entity as input.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays
{
    public interface IRlc16Relay : IRelay
    {
        Rlc16Device Device { get; }

        IBooleanEntity Input { get; set; }
    }
}
