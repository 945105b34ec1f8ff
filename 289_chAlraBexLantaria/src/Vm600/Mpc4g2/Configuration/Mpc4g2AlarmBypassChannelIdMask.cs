/*
 * Byte flags with one bit per channel: bits 0 to 3 for dynamic channels and bits 4 and 5 for
 * auxiliary channels. For example, DynamicChannel1 | AuxiliaryChannel0 gives 2 + 16 = 18.
 */
using System;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    [Flags]
    public enum Mpc4g2AlarmBypassChannelIdMask : byte
    {
        DynamicChannel0 = 1,
        DynamicChannel1 = 2,
        DynamicChannel2 = 4,
        DynamicChannel3 = 8,
        AuxiliaryChannel0 = 16,
        AuxiliaryChannel1 = 32
    }
}
