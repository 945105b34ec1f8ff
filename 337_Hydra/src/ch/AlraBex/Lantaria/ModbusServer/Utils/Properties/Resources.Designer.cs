namespace ch.AlraBex.Lantaria.ModbusServer.Utils.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.ModbusServer.Utils.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ConfigurationError_Node_Appendix {
            get {
                return ResourceManager.GetString("ConfigurationError_Node_Appendix", resourceCulture);
            }
        }
        
        internal static string Exception_ConfigurationFileNotFound {
            get {
                return ResourceManager.GetString("Exception_ConfigurationFileNotFound", resourceCulture);
            }
        }
        
        internal static string Exception_InvalidPort {
            get {
                return ResourceManager.GetString("Exception_InvalidPort", resourceCulture);
            }
        }
        
        internal static string Exception_KeyMissingInConfiguration {
            get {
                return ResourceManager.GetString("Exception_KeyMissingInConfiguration", resourceCulture);
            }
        }
        
        internal static string Unknown_DBName {
            get {
                return ResourceManager.GetString("Unknown_DBName", resourceCulture);
            }
        }
    }
}
