namespace ObvaFen.Plot.Winform.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObvaFen.Plot.Winform.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ID__REC_DROP_ {
            get {
                return ResourceManager.GetString("ID__REC_DROP_", resourceCulture);
            }
        }
        
        internal static string LogMessageContentId {
            get {
                return ResourceManager.GetString("LogMessageContentId", resourceCulture);
            }
        }
        
        internal static string PlotDocument_DynamicData_NotSupported {
            get {
                return ResourceManager.GetString("PlotDocument_DynamicData_NotSupported", resourceCulture);
            }
        }
        
        internal static string PlotDocument_LicenseRestriction_Client {
            get {
                return ResourceManager.GetString("PlotDocument_LicenseRestriction_Client", resourceCulture);
            }
        }
        
        internal static string PlotDocument_LicenseRestriction_Server_NoDynamicData {
            get {
                return ResourceManager.GetString("PlotDocument_LicenseRestriction_Server_NoDynamicData", resourceCulture);
            }
        }
        
        internal static string PlotDocument_LicenseRestriction_Server_NoStaticData {
            get {
                return ResourceManager.GetString("PlotDocument_LicenseRestriction_Server_NoStaticData", resourceCulture);
            }
        }
        
        internal static string PlotDocument_LicenseRestriction_Unknown {
            get {
                return ResourceManager.GetString("PlotDocument_LicenseRestriction_Unknown", resourceCulture);
            }
        }
        
        internal static string PlotDocument_NotConnected {
            get {
                return ResourceManager.GetString("PlotDocument_NotConnected", resourceCulture);
            }
        }
        
        internal static string PlotDocument_StaticData_NotSupported {
            get {
                return ResourceManager.GetString("PlotDocument_StaticData_NotSupported", resourceCulture);
            }
        }
    }
}
