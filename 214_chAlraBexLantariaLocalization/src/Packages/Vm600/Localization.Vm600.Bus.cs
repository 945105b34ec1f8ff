namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600 {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode()]
    public class Bus {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal Bus() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager(StringTable.Get(6069), typeof(Bus).Assembly);
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string CantWatchRLC16RelayStatusMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(4343), resourceCulture);
            }
        }
        
        public static string DataConnectionIs {
            get {
                return ResourceManager.GetString(StringTable.Get(4283), resourceCulture);
            }
        }
        
        public static string DataConnectionOn {
            get {
                return ResourceManager.GetString(StringTable.Get(7961), resourceCulture);
            }
        }
        
        public static string DescriptionWatchRlc16RelayStatus {
            get {
                return ResourceManager.GetString(StringTable.Get(6601), resourceCulture);
            }
        }
        
        public static string Line {
            get {
                return ResourceManager.GetString(StringTable.Get(6537), resourceCulture);
            }
        }
        
        public static string Lines {
            get {
                return ResourceManager.GetString(StringTable.Get(6580), resourceCulture);
            }
        }
        
        public static string Redline {
            get {
                return ResourceManager.GetString(StringTable.Get(6211), resourceCulture);
            }
        }
        
        public static string RedlineConnectionOn {
            get {
                return ResourceManager.GetString(StringTable.Get(1266), resourceCulture);
            }
        }
        
        public static string ReferencedTachoMustShareTachoOverBus {
            get {
                return ResourceManager.GetString(StringTable.Get(12814), resourceCulture);
            }
        }
        
        public static string RelayConnectionOn {
            get {
                return ResourceManager.GetString(StringTable.Get(15207), resourceCulture);
            }
        }
        
        public static string SensorSignalSharing {
            get {
                return ResourceManager.GetString(StringTable.Get(15115), resourceCulture);
            }
        }
        
        public static string SensorSignalSharingTooltip {
            get {
                return ResourceManager.GetString(StringTable.Get(15144), resourceCulture);
            }
        }
        
        public static string StatusLine {
            get {
                return ResourceManager.GetString(StringTable.Get(9878), resourceCulture);
            }
        }
        
        public static string StatuslineConnectionOn {
            get {
                return ResourceManager.GetString(StringTable.Get(9866), resourceCulture);
            }
        }
        
        public static string WatchRLC16RelayStatus {
            get {
                return ResourceManager.GetString(StringTable.Get(9891), resourceCulture);
            }
        }
        
        public static string WatchRLC16SILRelayStatus {
            get {
                return ResourceManager.GetString(StringTable.Get(9544), resourceCulture);
            }
        }
    }
}
