using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    internal class StandardMultiChannelAndProcessingFactoryErrors
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.StandardMultiChannelAndProcessingFactoryErrors", typeof(StandardMultiChannelAndProcessingFactoryErrors).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string SensorFamilyNotSupportedMessageTemplate
        {
            get { return ResourceManager.GetString("SensorFamilyNotSupportedMessageTemplate", resourceCulture); }
        }
    }
}
