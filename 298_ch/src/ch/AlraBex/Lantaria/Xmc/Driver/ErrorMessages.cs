namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal static class ErrorMessages
    {
        public const string XmcDriver_VoltageDataParser_CreatingEntityControllers_NullDevice = "The device is not an XMC card with a voltage processing block.";
        public const string XmcDriver_VoltageDataParser_SetPacketDescription_PacketDescriptionError = "The packet description of the voltages could not be processed.";
    }
}
