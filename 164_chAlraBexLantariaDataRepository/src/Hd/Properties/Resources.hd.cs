namespace ch.AlraBex.Lantaria.DataRepository.Hd.Properties {
    internal partial class Resources {
        
        internal static string ConfigurationNodeIdReadError {
            get {
                return ResourceManager.GetString("ConfigurationNodeIdReadError", resourceCulture);
            }
        }
        
        internal static string CountConfigurationNodeIdReadError {
            get {
                return ResourceManager.GetString("CountConfigurationNodeIdReadError", resourceCulture);
            }
        }
        
        internal static string CountDefinitionIdReadError {
            get {
                return ResourceManager.GetString("CountDefinitionIdReadError", resourceCulture);
            }
        }
        
        internal static string CountStateValueIdReadError {
            get {
                return ResourceManager.GetString("CountStateValueIdReadError", resourceCulture);
            }
        }
        
        internal static string DefinitionIdReadError {
            get {
                return ResourceManager.GetString("DefinitionIdReadError", resourceCulture);
            }
        }
        
        internal static string HasItemsConfigurationNodeIdReadError {
            get {
                return ResourceManager.GetString("HasItemsConfigurationNodeIdReadError", resourceCulture);
            }
        }
        
        internal static string HasItemsDefinitionIdReadError {
            get {
                return ResourceManager.GetString("HasItemsDefinitionIdReadError", resourceCulture);
            }
        }
        
        internal static string HasItemsStateValueIdReadError {
            get {
                return ResourceManager.GetString("HasItemsStateValueIdReadError", resourceCulture);
            }
        }
        
        internal static string HdDataRepository_InvalidVersionMessage {
            get {
                return ResourceManager.GetString("HdDataRepository_InvalidVersionMessage", resourceCulture);
            }
        }
        
        internal static string HeaderReadErrorPrefix {
            get {
                return ResourceManager.GetString("HeaderReadErrorPrefix", resourceCulture);
            }
        }
        
        internal static string HeaderReadErrorSuffix {
            get {
                return ResourceManager.GetString("HeaderReadErrorSuffix", resourceCulture);
            }
        }
        
        internal static string MostRecentAndOldestConstraintsCombinedError {
            get {
                return ResourceManager.GetString("MostRecentAndOldestConstraintsCombinedError", resourceCulture);
            }
        }
        
        internal static string StateEntityNotFoundWarning {
            get {
                return ResourceManager.GetString("StateEntityNotFoundWarning", resourceCulture);
            }
        }
        
        internal static string StateValueIdReadError {
            get {
                return ResourceManager.GetString("StateValueIdReadError", resourceCulture);
            }
        }
        
        internal static string StateValueNotFoundError {
            get {
                return ResourceManager.GetString("StateValueNotFoundError", resourceCulture);
            }
        }
        
        internal static string StatesFilesReaderCounterLoggerName {
            get {
                return ResourceManager.GetString("StatesFilesReaderCounterLoggerName", resourceCulture);
            }
        }
        
        internal static string StatesFilesReaderLoggerName {
            get {
                return ResourceManager.GetString("StatesFilesReaderLoggerName", resourceCulture);
            }
        }
    }
}
