namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Von der Klasse "StronglyTypedResourceBuilder" im Tool "ResGen" oder Visual Studio automatisch generiert.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class NetworkSettings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NetworkSettings() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(66886), typeof(NetworkSettings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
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
        
        public static string BlinkFrontPanelLeds {
            get {
                return ResourceManager.GetString(StringTable.Get(66829), resourceCulture);
            }
        }
        
        public static string BlinkSuccessful {
            get {
                return ResourceManager.GetString(StringTable.Get(69256), resourceCulture);
            }
        }
        
        public static string BonjourDiscovery {
            get {
                return ResourceManager.GetString(StringTable.Get(69304), resourceCulture);
            }
        }
        
        public static string DidntRespond {
            get {
                return ResourceManager.GetString(StringTable.Get(69291), resourceCulture);
            }
        }
        
        public static string HostNameOrIpAddress {
            get {
                return ResourceManager.GetString(StringTable.Get(68958), resourceCulture);
            }
        }
        
        public static string InvalidIpAddress {
            get {
                return ResourceManager.GetString(StringTable.Get(68938), resourceCulture);
            }
        }
        
        public static string IOC4SILSerialNumber {
            get {
                return ResourceManager.GetString(StringTable.Get(68965), resourceCulture);
            }
        }
        
        public static string LocateNotSupported {
            get {
                return ResourceManager.GetString(StringTable.Get(68881), resourceCulture);
            }
        }
        
        public static string Mode {
            get {
                return ResourceManager.GetString(StringTable.Get(68866), resourceCulture);
            }
        }
        
        public static string NetworkLocation {
            get {
                return ResourceManager.GetString(StringTable.Get(68873), resourceCulture);
            }
        }
        
        public static string SerialNumber {
            get {
                return ResourceManager.GetString(StringTable.Get(68921), resourceCulture);
            }
        }
        
        public static string SILSerialNumber {
            get {
                return ResourceManager.GetString(StringTable.Get(68908), resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString(StringTable.Get(69084), resourceCulture);
            }
        }
        
        public static string UnknownErrorWhileConnecting {
            get {
                return ResourceManager.GetString(StringTable.Get(69082), resourceCulture);
            }
        }
        
        public static string WaitingResponse {
            get {
                return ResourceManager.GetString(StringTable.Get(69118), resourceCulture);
            }
        }
    }
}
