namespace ch.AlraBex.Lantaria.Properties {
    
    public partial class Resources {
        
        public static string ErrorMessage_InvalidProtocolVersion_1arg {
            get {
                return ResourceManager.GetString("ErrorMessage_InvalidProtocolVersion_1arg", resourceCulture);
            }
        }
        
        public static string ErrorMessageNetworkDataReception_InvalidStatus {
            get {
                return ResourceManager.GetString("ErrorMessageNetworkDataReception_InvalidStatus", resourceCulture);
            }
        }
    }
}
