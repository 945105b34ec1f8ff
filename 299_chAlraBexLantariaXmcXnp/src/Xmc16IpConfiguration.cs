namespace ch.AlraBex.Lantaria.Xmc.Xnp
{
    public static class Xmc16IpConfiguration
    {
        #region Types

        public enum InterfaceName
        {
            Network = 0,
            Xio = 1,
        }

        #endregion
    }
}
