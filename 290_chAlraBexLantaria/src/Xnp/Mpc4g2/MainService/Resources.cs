namespace ch.AlraBex.Lantaria.Xnp.Mpc4g2.MainService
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

        internal static string EventDataParser
        {
            get { return ResourceManager.GetString(nameof(EventDataParser), Culture); }
        }

        internal static string EventDataParser_DSI_Active
        {
            get { return ResourceManager.GetString(nameof(EventDataParser_DSI_Active), Culture); }
        }

        internal static string EventDataParser_DSI_Inactive
        {
            get { return ResourceManager.GetString(nameof(EventDataParser_DSI_Inactive), Culture); }
        }

        internal static string EventDataParser_GlobalSynch_GlobalSynchAchieved
        {
            get { return ResourceManager.GetString(nameof(EventDataParser_GlobalSynch_GlobalSynchAchieved), Culture); }
        }

        internal static string EventDataParser_GlobalSynch_GlobalSynchLost
        {
            get { return ResourceManager.GetString(nameof(EventDataParser_GlobalSynch_GlobalSynchLost), Culture); }
        }

        internal static string EventDataParser_RelayStatus_Energized
        {
            get { return ResourceManager.GetString(nameof(EventDataParser_RelayStatus_Energized), Culture); }
        }

        internal static string EventDataParser_RelayStatus_Deenergized
        {
            get { return ResourceManager.GetString(nameof(EventDataParser_RelayStatus_Deenergized), Culture); }
        }

        internal static string EventDataParser_SensorOk_Ok
        {
            get { return ResourceManager.GetString(nameof(EventDataParser_SensorOk_Ok), Culture); }
        }

        internal static string EventDataParser_SensorOk_Nok
        {
            get { return ResourceManager.GetString(nameof(EventDataParser_SensorOk_Nok), Culture); }
        }

        internal static string Off
        {
            get { return ResourceManager.GetString(nameof(Off), Culture); }
        }

        internal static string On
        {
            get { return ResourceManager.GetString(nameof(On), Culture); }
        }
    }
}
