namespace ch.AlraBex.Lantaria.Localization.DataRepositories {
    
    
    /// <summary>
    ///   Représente une classe de ressource fortement typée destinée, entre autres,
    ///   à la recherche de chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // Elle a été générée via un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Mpc4g2 {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Mpc4g2() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.DataRepositories.Mpc4g2", typeof(Mpc4g2).Assembly);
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
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paire cartésienne.
        /// </summary>
        public static string DataRepositoryContent_Mpc4g2CartesianPair {
            get {
                return ResourceManager.GetString("DataRepositoryContent_Mpc4g2CartesianPair", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ellipse filtrée.
        /// </summary>
        public static string DataRepositoryContent_Mpc4g2FilteredOrbit {
            get {
                return ResourceManager.GetString("DataRepositoryContent_Mpc4g2FilteredOrbit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Spectrum trace.
        /// </summary>
        public static string DataRepositoryContent_Mpc4g2FrequencyLineData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_Mpc4g2FrequencyLineData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Spectrum.
        /// </summary>
        public static string DataRepositoryContent_Mpc4g2FullSpectrum {
            get {
                return ResourceManager.GetString("DataRepositoryContent_Mpc4g2FullSpectrum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ellipse.
        /// </summary>
        public static string DataRepositoryContent_Mpc4g2Orbit {
            get {
                return ResourceManager.GetString("DataRepositoryContent_Mpc4g2Orbit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Phaseur.
        /// </summary>
        public static string DataRepositoryContent_Mpc4g2PhasorData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_Mpc4g2PhasorData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scalaire.
        /// </summary>
        public static string DataRepositoryContent_Mpc4g2ScalarData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_Mpc4g2ScalarData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Spectrum.
        /// </summary>
        public static string DataRepositoryContent_Mpc4g2SpectrumData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_Mpc4g2SpectrumData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vecteur d&apos;erreur.
        /// </summary>
        public static string DataRepositoryContent_Mpc4g2VectorData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_Mpc4g2VectorData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Forme d&apos;onde.
        /// </summary>
        public static string DataRepositoryContent_Mpc4g2WaveformData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_Mpc4g2WaveformData", resourceCulture);
            }
        }
    }
}
