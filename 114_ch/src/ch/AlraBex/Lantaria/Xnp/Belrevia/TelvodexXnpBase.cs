namespace ch.AlraBex.Lantaria.Xnp.Belrevia;

internal class TelvodexXnpBase : V1.XnpMessage
{
    public const byte TELVODEX_DEVICE_ID = 3;
    public const byte SYSCONFIG_SERVICE_ID = 4;
    public const byte COMMAND_VERSION = 1;

    public TelvodexXnpBase()
    {
        DeviceId       = TELVODEX_DEVICE_ID;
        ServiceId      = SYSCONFIG_SERVICE_ID;
        CommandVersion = COMMAND_VERSION;
    }
}
