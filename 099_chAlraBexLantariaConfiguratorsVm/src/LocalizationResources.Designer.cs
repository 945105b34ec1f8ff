using System.Resources;

namespace ch.AlraBex.Lantaria.Configurators.Vm600
{
    internal class LocalizationResources
    {
        private static ResourceManager resourceMan;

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

        internal static string InvalidValueFound
        {
            get { return ResourceManager.GetString("InvalidValueFound"); }
        }
    }
}
