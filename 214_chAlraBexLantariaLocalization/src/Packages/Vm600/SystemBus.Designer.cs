namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600 {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    
    
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class SystemBus {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal SystemBus() {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager(StringTable.Get(14480), typeof(SystemBus).Assembly);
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
        
        public static string Bus_Lines {
            get {
                return ResourceManager.GetString(StringTable.Get(14504), resourceCulture);
            }
        }
        
        public static string Bus_Routing {
            get {
                return ResourceManager.GetString(StringTable.Get(10066), resourceCulture);
            }
        }
        
        public static string BusLineSlotEmpty {
            get {
                return ResourceManager.GetString(StringTable.Get(10054), resourceCulture);
            }
        }
        
        public static string BusNameAndNumberOfLines {
            get {
                return ResourceManager.GetString(StringTable.Get(10097), resourceCulture);
            }
        }
        
        public static string BusType_OcBus {
            get {
                return ResourceManager.GetString(StringTable.Get(10089), resourceCulture);
            }
        }
        
        public static string BusType_RawBus {
            get {
                return ResourceManager.GetString(StringTable.Get(10015), resourceCulture);
            }
        }
        
        public static string BusType_TachoBus {
            get {
                return ResourceManager.GetString(StringTable.Get(9996), resourceCulture);
            }
        }
        
        public static string JumperConfigurationTextVersion {
            get {
                return ResourceManager.GetString(StringTable.Get(10047), resourceCulture);
            }
        }
        
        public static string RouteViaOCBus {
            get {
                return ResourceManager.GetString(StringTable.Get(10204), resourceCulture);
            }
        }
        
        public static string RouteViaRAWBus {
            get {
                return ResourceManager.GetString(StringTable.Get(10178), resourceCulture);
            }
        }
        
        public static string SwitchedLineToOcBus {
            get {
                return ResourceManager.GetString(StringTable.Get(10227), resourceCulture);
            }
        }
        
        public static string SwitchedLineToRawBus {
            get {
                return ResourceManager.GetString(StringTable.Get(8862), resourceCulture);
            }
        }
        
        public static string UnableToSwitchLineToOcBus {
            get {
                return ResourceManager.GetString(StringTable.Get(8885), resourceCulture);
            }
        }
        
        public static string UnableToSwitchLineToRawBus {
            get {
                return ResourceManager.GetString(StringTable.Get(8525), resourceCulture);
            }
        }
    }
}
