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
    public class Xmx {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Xmx() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.DataRepositories.Xmx", typeof(Xmx).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Cartesian pairs.
        /// </summary>
        public static string DataRepositoryContent_XmxCartesianPairData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_XmxCartesianPairData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Filtered orbit data.
        /// </summary>
        public static string DataRepositoryContent_XmxFilteredOrbitData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_XmxFilteredOrbitData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Frequency line.
        /// </summary>
        public static string DataRepositoryContent_XmxFrequencyLineData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_XmxFrequencyLineData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Spectrum.
        /// </summary>
        public static string DataRepositoryContent_XmxFullSpectrumData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_XmxFullSpectrumData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unfiltered orbit data.
        /// </summary>
        public static string DataRepositoryContent_XmxOrbitData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_XmxOrbitData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Phasor pairs.
        /// </summary>
        public static string DataRepositoryContent_XmxPhasorData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_XmxPhasorData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Scalar.
        /// </summary>
        public static string DataRepositoryContent_XmxScalarData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_XmxScalarData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Spectrum data.
        /// </summary>
        public static string DataRepositoryContent_XmxSpectrumData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_XmxSpectrumData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Error vector data.
        /// </summary>
        public static string DataRepositoryContent_XmxVectorData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_XmxVectorData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Waveform data.
        /// </summary>
        public static string DataRepositoryContent_XmxWaveformData {
            get {
                return ResourceManager.GetString("DataRepositoryContent_XmxWaveformData", resourceCulture);
            }
        }
    }
}
