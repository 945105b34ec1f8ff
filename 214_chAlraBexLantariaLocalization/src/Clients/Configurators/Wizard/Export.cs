namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard
{
    public class Export
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Export()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard.Export", typeof(Export).Assembly);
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

        public static string Export_Title
        {
            get
            {
                return ResourceManager.GetString("Export_Title", resourceCulture);
            }
        }

        public static string SystemToExport
        {
            get
            {
                return ResourceManager.GetString("SystemToExport", resourceCulture);
            }
        }

        public static string Wizard_Title
        {
            get
            {
                return ResourceManager.GetString("Wizard_Title", resourceCulture);
            }
        }
    }
}
