/*
 * Reports true only when the node implements IRelayInput and its IsSupportedForRelayInput flag is
 * true; null or any other node gives false.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Relays;
public static class Mpc4g2RelayHelper
{
    public static bool IsSupportedForInput(IConfigurationNode input)
    {
        return input is IRelayInput { IsSupportedForRelayInput: true };
    }
}
