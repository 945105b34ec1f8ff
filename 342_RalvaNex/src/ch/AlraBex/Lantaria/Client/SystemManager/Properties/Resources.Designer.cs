namespace ch.AlraBex.Lantaria.Client.SystemManager.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.SystemManager.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string ActionCategoryConfiguration {
            get {
                return ResourceManager.GetString("ActionCategoryConfiguration", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ConfigurationCategoryIcon {
            get {
                object obj = ResourceManager.GetObject("ConfigurationCategoryIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ActionCategoryDiagnostics {
            get {
                return ResourceManager.GetString("ActionCategoryDiagnostics", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap DiagnosticsCategoryIcon {
            get {
                object obj = ResourceManager.GetObject("DiagnosticsCategoryIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ActionCategoryLicensing {
            get {
                return ResourceManager.GetString("ActionCategoryLicensing", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap LicensingCategoryIcon {
            get {
                object obj = ResourceManager.GetObject("LicensingCategoryIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ActionCategoryMaintenance {
            get {
                return ResourceManager.GetString("ActionCategoryMaintenance", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap MaintenanceCategoryIcon {
            get {
                object obj = ResourceManager.GetObject("MaintenanceCategoryIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
