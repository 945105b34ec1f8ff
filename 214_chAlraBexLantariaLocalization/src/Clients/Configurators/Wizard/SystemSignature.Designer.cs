namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard {
    using System.Diagnostics;


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class SystemSignature {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SystemSignature() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(79637), typeof(SystemSignature).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        
        public static string ActionResultSummaryFailure {
            get {
                return ResourceManager.GetString(StringTable.Get(79833), resourceCulture);
            }
        }
        
        public static string ActionResultTitleFailure {
            get {
                return ResourceManager.GetString(StringTable.Get(79858), resourceCulture);
            }
        }
        
        public static string Crc32Placeholder {
            get {
                return ResourceManager.GetString(StringTable.Get(79765), resourceCulture);
            }
        }
        
        public static string Crc32Tooltip {
            get {
                return ResourceManager.GetString(StringTable.Get(79748), resourceCulture);
            }
        }
        
        public static string Error_ConfigurationNotEquals {
            get {
                return ResourceManager.GetString(StringTable.Get(79755), resourceCulture);
            }
        }
        
        public static string Error_ReadingConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(79790), resourceCulture);
            }
        }
        
        public static string Error_Signing {
            get {
                return ResourceManager.GetString(StringTable.Get(79427), resourceCulture);
            }
        }
        
        public static string Error_Signing_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(79473), resourceCulture);
            }
        }
        
        public static string Error_UnsupportedDevice {
            get {
                return ResourceManager.GetString(StringTable.Get(79469), resourceCulture);
            }
        }
        
        public static string GetConfigurationsResult {
            get {
                return ResourceManager.GetString(StringTable.Get(79365), resourceCulture);
            }
        }
        
        public static string GettingRunningConfigurations {
            get {
                return ResourceManager.GetString(StringTable.Get(79421), resourceCulture);
            }
        }
        
        public static string Mpc4SilConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(79568), resourceCulture);
            }
        }
        
        public static string PleaseWait {
            get {
                return ResourceManager.GetString(StringTable.Get(79567), resourceCulture);
            }
        }
        
        public static string Signatory {
            get {
                return ResourceManager.GetString(StringTable.Get(79585), resourceCulture);
            }
        }
        
        public static string SignatureCheckFailed {
            get {
                return ResourceManager.GetString(StringTable.Get(79595), resourceCulture);
            }
        }
        
        public static string SignConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(79494), resourceCulture);
            }
        }
        
        public static string SignedByPlaceholder {
            get {
                return ResourceManager.GetString(StringTable.Get(79536), resourceCulture);
            }
        }
        
        public static string SigningConfigurationWaitingMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(79219), resourceCulture);
            }
        }
        
        public static string SilSystemToSign {
            get {
                return ResourceManager.GetString(StringTable.Get(79132), resourceCulture);
            }
        }
        
        public static string Summary_ErrorMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(79116), resourceCulture);
            }
        }
        
        public static string SystemSignature_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(78045), resourceCulture);
            }
        }
        
        public static string SystemStatus_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(78000), resourceCulture);
            }
        }
        
        public static string Wizard_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(77997), resourceCulture);
            }
        }
    }
}
