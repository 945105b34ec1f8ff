namespace ch.AlraBex.Lantaria.Localization.Packages.OpcUa {
    public partial class OpcUa {
        
        public static string NoDataContainerConfigured {
            get {
                return ResourceManager.GetString("NoDataContainerConfigured", resourceCulture);
            }
        }
        
        public static string OpcUaProcessingBlock_EntityDefaultNamePattern {
            get {
                return ResourceManager.GetString("OpcUaProcessingBlock_EntityDefaultNamePattern", resourceCulture);
            }
        }
        
        public static string OpcUaQualitySeverity_State {
            get {
                return ResourceManager.GetString("OpcUaQualitySeverity_State", resourceCulture);
            }
        }
    }
}
