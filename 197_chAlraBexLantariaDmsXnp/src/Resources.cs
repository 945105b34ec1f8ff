namespace ch.AlraBex.Lantaria.Dms.Xnp
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string CMD_DEBUG_INFO_NOT_SUPPORTED
        {
            get { return ResourceManager.GetString(nameof(CMD_DEBUG_INFO_NOT_SUPPORTED), Culture); }
        }

        internal static string CMD_MESSAGE_RESERVED_FOR_FAILURE
        {
            get { return ResourceManager.GetString(nameof(CMD_MESSAGE_RESERVED_FOR_FAILURE), Culture); }
        }

        internal static string MODULE_INVALID_NTP_CONFIGURATION
        {
            get { return ResourceManager.GetString(nameof(MODULE_INVALID_NTP_CONFIGURATION), Culture); }
        }

        internal static string XNP_ERROR_INVALID_STATUS_ID
        {
            get { return ResourceManager.GetString(nameof(XNP_ERROR_INVALID_STATUS_ID), Culture); }
        }
    }
}
