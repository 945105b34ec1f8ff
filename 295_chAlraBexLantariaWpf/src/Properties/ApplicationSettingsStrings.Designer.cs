namespace ch.AlraBex.Lantaria.Wpf.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ApplicationSettingsStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ApplicationSettingsStrings() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Wpf.Properties.ApplicationSettingsStrings", typeof(ApplicationSettingsStrings).Assembly);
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
        
        public static string ApplicationSettingsCommonDescriptionTitle_UserInterface {
            get {
                return ResourceManager.GetString("ApplicationSettingsCommonDescriptionTitle_UserInterface", resourceCulture);
            }
        }
        
        public static string UserInterfaceApplicationSettingsViewModel_ChangeAppZoom_Description {
            get {
                return ResourceManager.GetString("UserInterfaceApplicationSettingsViewModel_ChangeAppZoom_Description", resourceCulture);
            }
        }
        
        public static string UserInterfaceApplicationSettingsViewModel_CurrentCustomFontSize_format {
            get {
                return ResourceManager.GetString("UserInterfaceApplicationSettingsViewModel_CurrentCustomFontSize_format", resourceCulture);
            }
        }
    }
}
