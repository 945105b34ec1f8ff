namespace ch.AlraBex.Lantaria.Xmc.Xnp.Properties {
    internal partial class Resources {
        
        internal static string Xmc16CardVersions_ComponentId_FPGA {
            get {
                return ResourceManager.GetString("Xmc16CardVersions_ComponentId_FPGA", resourceCulture);
            }
        }
    }
}
