namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators
{
    public class Relays
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Relays()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Clients.Configurators.Relays", typeof(Relays).Assembly);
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

        public static string ErrorCannotAssignInput
        {
            get
            {
                return ResourceManager.GetString("ErrorCannotAssignInput", resourceCulture);
            }
        }
    }
}
