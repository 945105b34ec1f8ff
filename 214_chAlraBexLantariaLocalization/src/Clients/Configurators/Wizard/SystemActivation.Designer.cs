namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard {
    using System.Diagnostics;


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class SystemActivation {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SystemActivation() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(70689), typeof(SystemActivation).Assembly);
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
        
        
        public static string AcquiringConfigurationMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(73163), resourceCulture);
            }
        }
        
        public static string ActionResultSummaryFailure {
            get {
                return ResourceManager.GetString(StringTable.Get(73139), resourceCulture);
            }
        }
        
        public static string ActionResultSummarySuccess {
            get {
                return ResourceManager.GetString(StringTable.Get(72788), resourceCulture);
            }
        }
        
        public static string ActionResultTitleFailure {
            get {
                return ResourceManager.GetString(StringTable.Get(72720), resourceCulture);
            }
        }
        
        public static string ActionResultTitleSuccess {
            get {
                return ResourceManager.GetString(StringTable.Get(72014), resourceCulture);
            }
        }
        
        public static string Activate {
            get {
                return ResourceManager.GetString(StringTable.Get(72033), resourceCulture);
            }
        }
        
        public static string ActivatingCurrentConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(71985), resourceCulture);
            }
        }
        
        public static string ActivationErrorInSystem {
            get {
                return ResourceManager.GetString(StringTable.Get(72093), resourceCulture);
            }
        }
        
        public static string ActivationResult {
            get {
                return ResourceManager.GetString(StringTable.Get(66605), resourceCulture);
            }
        }
        
        public static string DeviceConfigurationNotMatchingActivateToAccessDashboardMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(66780), resourceCulture);
            }
        }
        
        public static string Error_ActivatingConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(66717), resourceCulture);
            }
        }
        
        public static string Error_ConfigurationValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(69610), resourceCulture);
            }
        }
        
        public static string Error_ConnectingTheDevice {
            get {
                return ResourceManager.GetString(StringTable.Get(67672), resourceCulture);
            }
        }
        
        public static string Error_SendingConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(67698), resourceCulture);
            }
        }
        
        public static string Error_UnsupportedDevice {
            get {
                return ResourceManager.GetString(StringTable.Get(67607), resourceCulture);
            }
        }
        
        public static string FailedToReadConfigurationActivateToAccessMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(67599), resourceCulture);
            }
        }
        
        public static string NotConfiguredActivateToAccessDashboardMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(67806), resourceCulture);
            }
        }
        
        public static string PleaseWait {
            get {
                return ResourceManager.GetString(StringTable.Get(67820), resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString(StringTable.Get(67729), resourceCulture);
            }
        }
        
        public static string Summary_ErrorMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(67742), resourceCulture);
            }
        }
        
        public static string SystemActivation_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(67765), resourceCulture);
            }
        }
        
        public static string SystemStatus_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(67746), resourceCulture);
            }
        }
        
        public static string SystemToActivate {
            get {
                return ResourceManager.GetString(StringTable.Get(79711), resourceCulture);
            }
        }
        
        public static string WaitingActivationFailed {
            get {
                return ResourceManager.GetString(StringTable.Get(79694), resourceCulture);
            }
        }
        
        public static string Wizard_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(79718), resourceCulture);
            }
        }
    }
}
