namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600 {
    /// <summary>
    ///    Defines a resource class, which allows strongly typed resource lookups.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DigitalSignalInputs {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal DigitalSignalInputs() {
        }
        
        /// <summary>
        ///    Retrieves the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(5857), typeof(DigitalSignalInputs).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///    Overrides the current thread's CurrentUICulture property for all
        ///    resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AlarmBypassAuxiliaryChannel1 {
            get {
                return ResourceManager.GetString(StringTable.Get(5419), resourceCulture);
            }
        }
        
        public static string AlarmBypassAuxiliaryChannel2 {
            get {
                return ResourceManager.GetString(StringTable.Get(5602), resourceCulture);
            }
        }
        
        public static string AlarmBypassDynamicChannel1 {
            get {
                return ResourceManager.GetString(StringTable.Get(5505), resourceCulture);
            }
        }
        
        public static string AlarmBypassDynamicChannel2 {
            get {
                return ResourceManager.GetString(StringTable.Get(5562), resourceCulture);
            }
        }
        
        public static string AlarmBypassDynamicChannel3 {
            get {
                return ResourceManager.GetString(StringTable.Get(8126), resourceCulture);
            }
        }
        
        public static string AlarmBypassDynamicChannel4 {
            get {
                return ResourceManager.GetString(StringTable.Get(6574), resourceCulture);
            }
        }
        
        public static string AlarmControls {
            get {
                return ResourceManager.GetString(StringTable.Get(6357), resourceCulture);
            }
        }
        
        public static string AlarmReset {
            get {
                return ResourceManager.GetString(StringTable.Get(6363), resourceCulture);
            }
        }
        
        public static string CardLockedMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(6348), resourceCulture);
            }
        }
        
        public static string TripMultiply {
            get {
                return ResourceManager.GetString(StringTable.Get(6398), resourceCulture);
            }
        }
    }
}
