namespace ch.AlraBex.Lantaria.Dms.Xnp
{
    using System.Globalization;
    using System.Resources;

    internal class GlobalsCommon
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager(typeof(GlobalsCommon).FullName, typeof(GlobalsCommon).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string CommandFailed
        {
            get { return ResourceManager.GetString(nameof(CommandFailed), Culture); }
        }

        internal static string DeviceIsUnavailable
        {
            get { return ResourceManager.GetString(nameof(DeviceIsUnavailable), Culture); }
        }

        internal static string UnexpectedManagedResponseCode
        {
            get { return ResourceManager.GetString(nameof(UnexpectedManagedResponseCode), Culture); }
        }
    }
}
