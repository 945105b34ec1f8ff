namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600.Configuration {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Dsi {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Dsi() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(typeof(Dsi).FullName, typeof(Dsi).Assembly);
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
        
        public static string AlarmBypass {
            get {
                return ResourceManager.GetString("AlarmBypass", resourceCulture);
            }
        }
        
        public static string AlarmReset {
            get {
                return ResourceManager.GetString("AlarmReset", resourceCulture);
            }
        }
        
        public static string MultiPurpose {
            get {
                return ResourceManager.GetString("MultiPurpose", resourceCulture);
            }
        }
        
        public static string TripMultiply {
            get {
                return ResourceManager.GetString("TripMultiply", resourceCulture);
            }
        }
    }
}
