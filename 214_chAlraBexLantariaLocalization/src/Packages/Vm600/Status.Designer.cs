namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600 {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    
    
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Status {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Status() {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager(StringTable.Get(14654), typeof(Status).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ConfigurationSignatureCrc {
            get {
                return ResourceManager.GetString(StringTable.Get(14827), resourceCulture);
            }
        }
        
        public static string ConfigurationSignatureOperatorName {
            get {
                return ResourceManager.GetString(StringTable.Get(14733), resourceCulture);
            }
        }
        
        public static string ConfigurationSignatureOperatorPcId {
            get {
                return ResourceManager.GetString(StringTable.Get(14766), resourceCulture);
            }
        }
        
        public static string ConfigurationSignatureTime {
            get {
                return ResourceManager.GetString(StringTable.Get(14411), resourceCulture);
            }
        }
        
        public static string ConfigurationSignatureValidity {
            get {
                return ResourceManager.GetString(StringTable.Get(14444), resourceCulture);
            }
        }
        
        public static string ProtectionConfigurationNotSet {
            get {
                return ResourceManager.GetString(StringTable.Get(10223), resourceCulture);
            }
        }
        
        public static string ProtectionConfigurationNotSigned {
            get {
                return ResourceManager.GetString(StringTable.Get(10125), resourceCulture);
            }
        }
        
        public static string ProtectionConfigurationSignatureDetails {
            get {
                return ResourceManager.GetString(StringTable.Get(10156), resourceCulture);
            }
        }
        
        public static string ProtectionConfigurationSigned {
            get {
                return ResourceManager.GetString(StringTable.Get(9844), resourceCulture);
            }
        }
        
        public static string ProtectionConfigurationStatus {
            get {
                return ResourceManager.GetString(StringTable.Get(8586), resourceCulture);
            }
        }
        
        public static string Sign {
            get {
                return ResourceManager.GetString(StringTable.Get(11647), resourceCulture);
            }
        }
    }
}
