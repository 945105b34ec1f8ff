namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2;

public static class Xmc16Commands
{
    public enum Value : ushort
    {
        XMC_PROFILE_GET_DATA_AVAILABILITY = 0x4002,
        XMC_PROFILE_GET_DATA = 0x4003
    }
}
