namespace ch.AlraBex.Lantaria.Xmc.Properties {
    internal partial class Resources {
        internal static string WrongDataEntityType {
            get {
                return ResourceManager.GetString(nameof(WrongDataEntityType), resourceCulture);
            }
        }

        internal static string Sensitivity_Format {
            get {
                return ResourceManager.GetString(nameof(Sensitivity_Format), resourceCulture);
            }
        }
    }
}
