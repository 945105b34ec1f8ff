namespace ch.AlraBex.Lantaria.Server.Common.Properties {
    internal partial class Resources {
        
        internal static string Exception_NoLicense {
            get {
                return ResourceManager.GetString("Exception_NoLicense", resourceCulture);
            }
        }
        
        internal static string LicenseCheckoutError {
            get {
                return ResourceManager.GetString("LicenseCheckoutError", resourceCulture);
            }
        }
        
        internal static string Log_NoPostProcessingBlocksFound {
            get {
                return ResourceManager.GetString("Log_NoPostProcessingBlocksFound", resourceCulture);
            }
        }
        
        internal static string Log_Started {
            get {
                return ResourceManager.GetString("Log_Started", resourceCulture);
            }
        }
        
        internal static string Log_Stopped {
            get {
                return ResourceManager.GetString("Log_Stopped", resourceCulture);
            }
        }
        
        internal static string PostProcessingServer_Log_NoEntities {
            get {
                return ResourceManager.GetString("PostProcessingServer_Log_NoEntities", resourceCulture);
            }
        }
        
        internal static string PostProcessingServer_Log_NoLicense {
            get {
                return ResourceManager.GetString("PostProcessingServer_Log_NoLicense", resourceCulture);
            }
        }
    }
}
