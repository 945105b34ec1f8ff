namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public static class XnpStatus
{
    public enum Status : ushort
    {
        Ok = ch.AlraBex.Lantaria.Xnp.V2.XnpGlobalStatus.SUCCESS,
        MoreFragments = 0x3001,
        ClassIdNotEnabledOnChannel = 0x3002,
        TimestampNotFound = 0x3003,
        InvalidPropertyForClassId = 0x3004
    }
}
