namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public static class XnpStatus
{
    public enum Status : ushort
    {
        Ok = ch.AlraBex.Lantaria.Xnp.V2.XnpGlobalStatus.SUCCESS,
        MoreFragments = 0x3001
    }
}
