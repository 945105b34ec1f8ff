namespace ch.AlraBex.Lantaria.Dms.Xnp
{
    using System.Globalization;
    using System.Resources;

    internal class DmsTranslations
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager(typeof(DmsTranslations).FullName, typeof(DmsTranslations).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string CMD_TcpSocketIsNull
        {
            get { return ResourceManager.GetString(nameof(CMD_TcpSocketIsNull), Culture); }
        }

        internal static string CMD_TcpSocketNotConnected
        {
            get { return ResourceManager.GetString(nameof(CMD_TcpSocketNotConnected), Culture); }
        }
    }
}
