namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Properties {
    
    public partial class Resources {
        
        public static string ErrorMessage_HDA_IncorrectVersion {
            get {
                return ResourceManager.GetString("ErrorMessage_HDA_IncorrectVersion", resourceCulture);
            }
        }
        
        public static string ErrorMessage_HDA_UpdateError {
            get {
                return ResourceManager.GetString("ErrorMessage_HDA_UpdateError", resourceCulture);
            }
        }
    }
}
