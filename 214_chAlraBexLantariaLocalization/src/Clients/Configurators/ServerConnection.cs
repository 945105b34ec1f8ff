namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators
{
    public class ServerConnection
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ServerConnection()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Clients.Configurators.ServerConnection", typeof(ServerConnection).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string CannotAcquireWriteLock
        {
            get
            {
                return ResourceManager.GetString("CannotAcquireWriteLock", resourceCulture);
            }
        }

        public static string ConfigurationNotSupported
        {
            get
            {
                return ResourceManager.GetString("ConfigurationNotSupported", resourceCulture);
            }
        }
    }
}
