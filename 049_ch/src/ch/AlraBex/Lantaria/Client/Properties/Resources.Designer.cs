namespace ch.AlraBex.Lantaria.Client.Properties {
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ch.AlraBex.Lantaria.Client.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Entity name (auto generated identification).
        ///Entity types are: {Entity_types}.
        ///{Qualifiers}.
        /// </summary>
        internal static string ChannelIdentificationDefinition_Auto {
            get {
                return ResourceManager.GetString("ChannelIdentificationDefinition_Auto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Full processing block path.
        /// </summary>
        internal static string ChannelIdentificationDefinition_FullProcessingBlockPath {
            get {
                return ResourceManager.GetString("ChannelIdentificationDefinition_FullProcessingBlockPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Only processing block path.
        /// </summary>
        internal static string ChannelIdentificationDefinition_OnlyProcessingBlockPath {
            get {
                return ResourceManager.GetString("ChannelIdentificationDefinition_OnlyProcessingBlockPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Historical data archive.
        /// </summary>
        internal static string ServerCategory_HistoricalDataArchive {
            get {
                return ResourceManager.GetString("ServerCategory_HistoricalDataArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cymedor server.
        /// </summary>
        internal static string ServerCategory_CymedorServer {
            get {
                return ResourceManager.GetString("ServerCategory_CymedorServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vibrosmart block.
        /// </summary>
        internal static string ServerCategory_VibrosmartBlock {
            get {
                return ResourceManager.GetString("ServerCategory_VibrosmartBlock", resourceCulture);
            }
        }
    }
}
