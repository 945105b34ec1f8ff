namespace ch.AlraBex.Lantaria.Dms.Xnp
{
    using System.Globalization;
    using System.Resources;

    internal class GetDirectDataTranslations
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager(typeof(GetDirectDataTranslations).FullName, typeof(GetDirectDataTranslations).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string GEDIDA_Logger
        {
            get { return ResourceManager.GetString(nameof(GEDIDA_Logger), Culture); }
        }

        internal static string GEDIDA_TcpSocketIsNull
        {
            get { return ResourceManager.GetString(nameof(GEDIDA_TcpSocketIsNull), Culture); }
        }

        internal static string GEDIDA_TcpSocketNotConnected
        {
            get { return ResourceManager.GetString(nameof(GEDIDA_TcpSocketNotConnected), Culture); }
        }
    }
}
