namespace ch.AlraBex.Lantaria.CsvGateway.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis exécutez de nouveau ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.CsvGateway.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Recherche une chaîne localisée semblable à Bad error
        /// </summary>
        internal static string Error_BadQuality {
            get {
                return ResourceManager.GetString("Error_BadQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bad error with Communication Failure: there was no continuous connection with the source for this value, which means that the value might be out of date
        /// </summary>
        internal static string Error_BadQualityCommFailure {
            get {
                return ResourceManager.GetString("Error_BadQualityCommFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bad error with Configuration Error Detected in Server, could be caused by an incorrect configuration in the server
        /// </summary>
        internal static string Error_BadQualityConfigurationErrorInServer {
            get {
                return ResourceManager.GetString("Error_BadQualityConfigurationErrorInServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bad error with Device Failure
        /// </summary>
        internal static string Error_BadQualityDeviceFailure {
            get {
                return ResourceManager.GetString("Error_BadQualityDeviceFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bad error with Item Set Inactive, could be caused by items becoming inactivated by a duplicate item
        /// </summary>
        internal static string Error_BadQualityItemSetInactive {
            get {
                return ResourceManager.GetString("Error_BadQualityItemSetInactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bad error with Last Known Value Passed
        /// </summary>
        internal static string Error_BadQualityLastKnowValuePassed {
            get {
                return ResourceManager.GetString("Error_BadQualityLastKnowValuePassed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bad error with Could Not Connect to Data Source
        /// </summary>
        internal static string Error_BadQualityNotConnected {
            get {
                return ResourceManager.GetString("Error_BadQualityNotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bad error with Sensor Failure
        /// </summary>
        internal static string Error_BadQualitySensorFailure {
            get {
                return ResourceManager.GetString("Error_BadQualitySensorFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Uncertain error
        /// </summary>
        internal static string Error_UncertainQuality {
            get {
                return ResourceManager.GetString("Error_UncertainQuality", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Uncertain: Although the value is close to range limit, the value is still valid
        /// </summary>
        internal static string Error_UncertainQualityEngineeringUnitsExceeded {
            get {
                return ResourceManager.GetString("Error_UncertainQualityEngineeringUnitsExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Uncertain: Last Usable Value Timeout of Some Kind which may mean that the comm link is down, which means that the value might be out of date
        /// </summary>
        internal static string Error_UncertainQualityLastUsableValueTimeoutOfSomeKind {
            get {
                return ResourceManager.GetString("Error_UncertainQualityLastUsableValueTimeoutOfSomeKind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Uncertain: Sensor is out of calibration range, value is in suspect mode. Treat value as Sensor Specific
        /// </summary>
        internal static string Error_UncertainQualitySensorNotAccurateOutsideOfLimits {
            get {
                return ResourceManager.GetString("Error_UncertainQualitySensorNotAccurateOutsideOfLimits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Uncertain: When multiple Sensor sources are used in redundant fashion, and not enough Sensors are good to support methoddefined level of redundancy, value is Suspect
        /// </summary>
        internal static string Error_UncertainQualityValueFromMultipleSourcesWithLessThenRequiredGoodValues {
            get {
                return ResourceManager.GetString("Error_UncertainQualityValueFromMultipleSourcesWithLessThenRequiredGoodValues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Duplicated Csv Gateway Name, it will be ignored.
        /// </summary>
        internal static string Import_NameWasAlreadyExistingDuplicate {
            get {
                return ResourceManager.GetString("Import_NameWasAlreadyExistingDuplicate", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Csv Gateway Name was already existing, it will be replaced
        /// </summary>
        internal static string Import_NameWasAlreadyExistingUpdate {
            get {
                return ResourceManager.GetString("Import_NameWasAlreadyExistingUpdate", resourceCulture);
            }
        }

        /// <summary>
        ///   Recherche une chaîne localisée semblable à Csv Gateway has more than one processing block, it will be ignored.
        /// </summary>
        internal static string Import_TooManyProcessingBlock {
            get {
                return ResourceManager.GetString("Import_TooManyProcessingBlock", resourceCulture);
            }
        }
    }
}
