using System.Globalization;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    internal class LocalizationResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("ch.AlraBex.Lantaria.Configurators.Vm600.LocalizationResources", typeof(LocalizationResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string InvalidValueFound
        {
            get { return ResourceManager.GetString("InvalidValueFound", resourceCulture); }
        }
    }
}
