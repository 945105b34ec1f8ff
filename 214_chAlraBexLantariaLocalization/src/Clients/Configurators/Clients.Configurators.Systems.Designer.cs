namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Von der Klasse "StronglyTypedResourceBuilder" im Tool "ResGen" oder Visual Studio automatisch generiert.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Systems {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Systems() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(60364), typeof(Systems).Assembly);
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
        
        public static string AddYourFirstSystemMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(60291), resourceCulture);
            }
        }
        
        public static string ImportProtectFile {
            get {
                return ResourceManager.GetString(StringTable.Get(60325), resourceCulture);
            }
        }
        
        public static string NewSystemWizardTitle {
            get {
                return ResourceManager.GetString(StringTable.Get(59991), resourceCulture);
            }
        }
        
        public static string PleaseSelectASystem {
            get {
                return ResourceManager.GetString(StringTable.Get(59970), resourceCulture);
            }
        }
        
        public static string ReturnToSystems {
            get {
                return ResourceManager.GetString(StringTable.Get(60030), resourceCulture);
            }
        }
        
        public static string SelectProtectConfigurationFile {
            get {
                return ResourceManager.GetString(StringTable.Get(60014), resourceCulture);
            }
        }
        
        public static string SystemsTitle {
            get {
                return ResourceManager.GetString(StringTable.Get(59919), resourceCulture);
            }
        }
        
        public static string ThereAreNoSystemsInTheCurrentConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(59954), resourceCulture);
            }
        }
        
        public static string WarningUndoRedoCleared {
            get {
                return ResourceManager.GetString(StringTable.Get(60103), resourceCulture);
            }
        }
    }
}
