namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Von der Klasse "StronglyTypedResourceBuilder" im Tool "ResGen" oder Visual Studio automatisch generiert.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ConfigurationConflict {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConfigurationConflict() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(70627), typeof(ConfigurationConflict).Assembly);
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
        
        public static string ActivationDate {
            get {
                return ResourceManager.GetString(StringTable.Get(69956), resourceCulture);
            }
        }
        
        public static string ConflictExplanation {
            get {
                return ResourceManager.GetString(StringTable.Get(70005), resourceCulture);
            }
        }
        
        public static string Devices {
            get {
                return ResourceManager.GetString(StringTable.Get(69985), resourceCulture);
            }
        }
        
        public static string MultipleConfigurationsFound {
            get {
                return ResourceManager.GetString(StringTable.Get(69993), resourceCulture);
            }
        }
        
        public static string PleaseChooseAConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(69924), resourceCulture);
            }
        }
        
        public static string Revision {
            get {
                return ResourceManager.GetString(StringTable.Get(70105), resourceCulture);
            }
        }
        
        public static string System {
            get {
                return ResourceManager.GetString(StringTable.Get(70080), resourceCulture);
            }
        }
        
        public static string ThereIsAConfigurationConflict {
            get {
                return ResourceManager.GetString(StringTable.Get(70089), resourceCulture);
            }
        }
    }
}
