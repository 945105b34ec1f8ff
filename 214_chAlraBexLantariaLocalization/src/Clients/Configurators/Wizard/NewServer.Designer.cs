namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard {
    using System.Diagnostics;


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class NewServer {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NewServer() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(72437), typeof(NewServer).Assembly);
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
                return ResourceManager.GetString(StringTable.Get(72371), resourceCulture);
            }
        }
        
        public static string ActionResultSummarySuccess {
            get {
                return ResourceManager.GetString(StringTable.Get(72040), resourceCulture);
            }
        }
        
        public static string ActionResultTitleFailure {
            get {
                return ResourceManager.GetString(StringTable.Get(66863), resourceCulture);
            }
        }
        
        public static string ActionResultTitleSuccess {
            get {
                return ResourceManager.GetString(StringTable.Get(67014), resourceCulture);
            }
        }
        
        public static string ApplyChangesActivationErrors {
            get {
                return ResourceManager.GetString(StringTable.Get(67065), resourceCulture);
            }
        }
        
        public static string CreateServerWizardTitle {
            get {
                return ResourceManager.GetString(StringTable.Get(65575), resourceCulture);
            }
        }
        
        public static string DataRepositoryBrowserDescription {
            get {
                return ResourceManager.GetString(StringTable.Get(65759), resourceCulture);
            }
        }
        
        public static string DataRepositoryFileName {
            get {
                return ResourceManager.GetString(StringTable.Get(69404), resourceCulture);
            }
        }
        
        public static string DataRepositoryLocation {
            get {
                return ResourceManager.GetString(StringTable.Get(69174), resourceCulture);
            }
        }
        
        public static string SaveAsServerActivationErrors {
            get {
                return ResourceManager.GetString(StringTable.Get(69167), resourceCulture);
            }
        }
        
        public static string ServerCreationResult {
            get {
                return ResourceManager.GetString(StringTable.Get(69314), resourceCulture);
            }
        }
        
        public static string ServerInstanceName {
            get {
                return ResourceManager.GetString(StringTable.Get(69369), resourceCulture);
            }
        }
        
        public static string ServerPort {
            get {
                return ResourceManager.GetString(StringTable.Get(69354), resourceCulture);
            }
        }
    }
}
