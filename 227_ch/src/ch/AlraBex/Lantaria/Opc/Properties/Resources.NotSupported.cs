namespace ch.AlraBex.Lantaria.Opc.Properties {
    
    
    internal partial class Resources {
        
        internal static string NotSupported {
            get {
                return ResourceManager.GetString("NotSupported", resourceCulture);
            }
        }
    }
}
