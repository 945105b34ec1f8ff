namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    internal static class DeviceInformation
    {
        internal const string XMC32_CARD_ASIC_TEMPERATURE_REFERENCE = "Driver";
    }
}
