/*
 * Bit flags for a packet's position in a transfer, plus cancel and error markers. The two groups
 * use separate bits, so they combine; for example, LastPacket | ErrorPacket is 0x404.
 */
using System;

namespace ch.AlraBex.Lantaria
{
    [Flags]
    public enum DataPacketIdentifier
    {
        FirstPacket = 0x100,
        IntermediatePacket = 0x200,
        LastPacket = 0x400,
        CancelPacket = 0x2,
        ErrorPacket = 0x4,
        None = 0
    }
}
