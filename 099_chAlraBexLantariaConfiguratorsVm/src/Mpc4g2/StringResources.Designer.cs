using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    internal class StringResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.StringResources", typeof(StringResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string StandardChannelFactory_SensorFamilyNotSupported
        {
            get { return ResourceManager.GetString("StandardChannelFactory_SensorFamilyNotSupported", resourceCulture); }
        }

        internal static string StandardXyChannelFactory_YSensorFamilyInvalid
        {
            get { return ResourceManager.GetString("StandardXyChannelFactory_YSensorFamilyInvalid", resourceCulture); }
        }
    }
}
