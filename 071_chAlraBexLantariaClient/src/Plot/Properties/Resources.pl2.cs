namespace ch.AlraBex.Lantaria.Client.Plot.Properties {
    public partial class Resources {
        public static string CaptionAxis {
            get {
                return ResourceManager.GetString("CaptionAxis", resourceCulture);
            }
        }

        public static string CaptionDimension {
            get {
                return ResourceManager.GetString("CaptionDimension", resourceCulture);
            }
        }
    }
}
