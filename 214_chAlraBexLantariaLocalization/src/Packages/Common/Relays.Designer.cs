namespace ch.AlraBex.Lantaria.Localization.Packages.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Relays {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Relays() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Common.Relays", typeof(Relays).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to The contact is closed.
        /// </summary>
        public static string Closed {
            get {
                return ResourceManager.GetString("Closed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact.
        /// </summary>
        public static string Contact {
            get {
                return ResourceManager.GetString("Contact", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State.
        /// </summary>
        public static string ContactStateTable {
            get {
                return ResourceManager.GetString("ContactStateTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to De-Energized.
        /// </summary>
        public static string DeEnergized {
            get {
                return ResourceManager.GetString("DeEnergized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to With or Without NC.
        /// </summary>
        public static string DescriptionNoNc {
            get {
                return ResourceManager.GetString("DescriptionNoNc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Energized.
        /// </summary>
        public static string Energized {
            get {
                return ResourceManager.GetString("Energized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Off.
        /// </summary>
        public static string InputOff {
            get {
                return ResourceManager.GetString("InputOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On.
        /// </summary>
        public static string InputOn {
            get {
                return ResourceManager.GetString("InputOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Latched.
        /// </summary>
        public static string Latched {
            get {
                return ResourceManager.GetString("Latched", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Powered off.
        /// </summary>
        public static string ModulePoweredOff {
            get {
                return ResourceManager.GetString("ModulePoweredOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Powered on.
        /// </summary>
        public static string ModulePoweredOn {
            get {
                return ResourceManager.GetString("ModulePoweredOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NC.
        /// </summary>
        public static string NC {
            get {
                return ResourceManager.GetString("NC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NO.
        /// </summary>
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NO (Normally De-Energized).
        /// </summary>
        public static string NormallyDeEnergized {
            get {
                return ResourceManager.GetString("NormallyDeEnergized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NO (Normally Energized).
        /// </summary>
        public static string NormallyEnergized {
            get {
                return ResourceManager.GetString("NormallyEnergized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The contact is open.
        /// </summary>
        public static string Open {
            get {
                return ResourceManager.GetString("Open", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The relay input is changed.
        /// </summary>
        public static string RelayInputChanged {
            get {
                return ResourceManager.GetString("RelayInputChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The relay input is Off.
        /// </summary>
        public static string RelayInputOff {
            get {
                return ResourceManager.GetString("RelayInputOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The relay input is On.
        /// </summary>
        public static string RelayInputOn {
            get {
                return ResourceManager.GetString("RelayInputOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The relay is not in NO or NC mode.
        /// </summary>
        public static string RelayNormalModeUnknown {
            get {
                return ResourceManager.GetString("RelayNormalModeUnknown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Relays.
        /// </summary>
        public static string RelaysTitle {
            get {
                return ResourceManager.GetString("RelaysTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device cannot have more than {0} relays.
        /// </summary>
        public static string TheDeviceCannotHaveMoreThanXRelays {
            get {
                return ResourceManager.GetString("TheDeviceCannotHaveMoreThanXRelays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown.
        /// </summary>
        public static string UnknownState {
            get {
                return ResourceManager.GetString("UnknownState", resourceCulture);
            }
        }
    }
}
