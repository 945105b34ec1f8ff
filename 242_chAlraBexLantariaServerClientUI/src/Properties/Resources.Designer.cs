namespace ch.AlraBex.Lantaria.Server.Client.UI.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Server.Client.UI.Properties.Resources", typeof(Resources).Assembly);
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
        
        public static string ApplicationSettingsEnvironment {
            get {
                return ResourceManager.GetString("ApplicationSettingsEnvironment", resourceCulture);
            }
        }
        
        public static string ApplicationSettingsReferenceClock {
            get {
                return ResourceManager.GetString("ApplicationSettingsReferenceClock", resourceCulture);
            }
        }
        
        public static string ApplicationSettingsSiteTime {
            get {
                return ResourceManager.GetString("ApplicationSettingsSiteTime", resourceCulture);
            }
        }
        
        public static string ApplicationSettingsUserInterface {
            get {
                return ResourceManager.GetString("ApplicationSettingsUserInterface", resourceCulture);
            }
        }
        
        public static string CommandClear {
            get {
                return ResourceManager.GetString("CommandClear", resourceCulture);
            }
        }
        
        public static string CommandExport {
            get {
                return ResourceManager.GetString("CommandExport", resourceCulture);
            }
        }
        
        public static string ErrorMaxDrift {
            get {
                return ResourceManager.GetString("ErrorMaxDrift", resourceCulture);
            }
        }
        
        public static string ErrorPollIntervalSeconds {
            get {
                return ResourceManager.GetString("ErrorPollIntervalSeconds", resourceCulture);
            }
        }
        
        public static string ErrorServerName {
            get {
                return ResourceManager.GetString("ErrorServerName", resourceCulture);
            }
        }
        
        public static string GapWithReference {
            get {
                return ResourceManager.GetString("GapWithReference", resourceCulture);
            }
        }
        
        public static string JobModuleTitle {
            get {
                return ResourceManager.GetString("JobModuleTitle", resourceCulture);
            }
        }
        
        public static string LogMessagesModuleTitle {
            get {
                return ResourceManager.GetString("LogMessagesModuleTitle", resourceCulture);
            }
        }
        
        public static string NoActiveConfigurationMessage {
            get {
                return ResourceManager.GetString("NoActiveConfigurationMessage", resourceCulture);
            }
        }
        
        public static string OpenedStreamModuleTitle {
            get {
                return ResourceManager.GetString("OpenedStreamModuleTitle", resourceCulture);
            }
        }
        
        public static string StatusModuleTitle {
            get {
                return ResourceManager.GetString("StatusModuleTitle", resourceCulture);
            }
        }
    }
}
