namespace ch.AlraBex.Lantaria.Xmc.Xnp
{
    public static class Xmc16IpConfiguration
    {
        public enum InterfaceName
        {
            Network = 0,
            Xio = 1,
        }
    }
}
