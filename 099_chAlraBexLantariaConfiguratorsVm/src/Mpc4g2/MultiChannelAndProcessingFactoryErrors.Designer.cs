using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2
{
    internal class MultiChannelAndProcessingFactoryErrors
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.MultiChannelAndProcessingFactoryErrors", typeof(MultiChannelAndProcessingFactoryErrors).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string ProcessFactoryNotFoundExceptionMessageTemplate
        {
            get { return ResourceManager.GetString("ProcessFactoryNotFoundExceptionMessageTemplate", resourceCulture); }
        }
    }
}
