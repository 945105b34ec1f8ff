namespace ch.AlraBex.Lantaria.Configuration.Xmc.V1
{
    public static class XmcRackCompatibleCardDeviceConfiguration
    {
        public const string VM600_XMC_RACK_COMPATIBLE_CARD_SCHEMA_FULL_NAME = "ch.AlraBex.Lantaria.Configuration.Xmc.V1.XmcFirmwareConfiguration.xsd";
    }
}
