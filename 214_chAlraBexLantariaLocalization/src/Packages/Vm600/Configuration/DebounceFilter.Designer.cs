namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600.Configuration {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class DebounceFilter {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal DebounceFilter() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(typeof(DebounceFilter).FullName, typeof(DebounceFilter).Assembly);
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
        
        public static string DebounceFilterEnabled {
            get {
                return ResourceManager.GetString("DebounceFilterEnabled", resourceCulture);
            }
        }
        
        public static string DebounceTime {
            get {
                return ResourceManager.GetString("DebounceTime", resourceCulture);
            }
        }
        
        public static string FastestMeasurableSpeed {
            get {
                return ResourceManager.GetString("FastestMeasurableSpeed", resourceCulture);
            }
        }
        
        public static string PulsesPerRevolution {
            get {
                return ResourceManager.GetString("PulsesPerRevolution", resourceCulture);
            }
        }
        
        public static string ShaftCircumference {
            get {
                return ResourceManager.GetString("ShaftCircumference", resourceCulture);
            }
        }
        
        public static string ShaftProjectionOrNotchLength {
            get {
                return ResourceManager.GetString("ShaftProjectionOrNotchLength", resourceCulture);
            }
        }
    }
}
