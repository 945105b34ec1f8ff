namespace ch.AlraBex.Lantaria.Server.Core.Data.Properties {
    
    internal partial class Resources {
        
        internal static string GlobalIdentifier {
            get {
                return "4822A8E7-EC61-4073-833B-EB238A46A1C8";
            }
        }
        
        internal static string DataDiagnosticPostProcessingInvalidConfigurationManager {
            get {
                return ResourceManager.GetString("DataDiagnosticPostProcessingInvalidConfigurationManager", resourceCulture);
            }
        }
        
        internal static string DataDiagnosticPostProcessingInvalidDataProvider {
            get {
                return ResourceManager.GetString("DataDiagnosticPostProcessingInvalidDataProvider", resourceCulture);
            }
        }
        
        internal static string DataDiagnosticPostProcessingInvalidDataConsumer {
            get {
                return ResourceManager.GetString("DataDiagnosticPostProcessingInvalidDataConsumer", resourceCulture);
            }
        }
        
        internal static string DataDiagnosticPostProcessingInvalidConfiguration {
            get {
                return ResourceManager.GetString("DataDiagnosticPostProcessingInvalidConfiguration", resourceCulture);
            }
        }
        
        internal static string DataDiagnosticPostProcessingNoProviderAvailable {
            get {
                return ResourceManager.GetString("DataDiagnosticPostProcessingNoProviderAvailable", resourceCulture);
            }
        }
        
        internal static string DataDiagnosticPostProcessingNoConsumerAvailable {
            get {
                return ResourceManager.GetString("DataDiagnosticPostProcessingNoConsumerAvailable", resourceCulture);
            }
        }
        
        internal static string DataDiagnosticPostProcessingNoValidLicenseAvailable {
            get {
                return ResourceManager.GetString("DataDiagnosticPostProcessingNoValidLicenseAvailable", resourceCulture);
            }
        }
        
        internal static string DataDiagnosticPostprocessingThreadName {
            get {
                return ResourceManager.GetString("DataDiagnosticPostprocessingThreadName", resourceCulture);
            }
        }
        
        internal static string DataDiagnosticPostprocessingThreadFailed {
            get {
                return ResourceManager.GetString("DataDiagnosticPostprocessingThreadFailed", resourceCulture);
            }
        }
        
        internal static string DataDiagnosticPostprocessingProviderName {
            get {
                return ResourceManager.GetString("DataDiagnosticPostprocessingProviderName", resourceCulture);
            }
        }
    }
}
