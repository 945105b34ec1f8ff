namespace ch.AlraBex.Lantaria.Localization.Packages.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Ce fichier "StronglyTypedResourceBuilder" a été généré automatiquement par la classe StronglyTypedResourceBuilder
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .resx, puis réexécutez ResGen
    // avec l'option /str ou recréez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DeviceStatus {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DeviceStatus() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(37225), typeof(DeviceStatus).Assembly);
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
        
        public static string AllModulesUpToDate {
            get {
                return ResourceManager.GetString(StringTable.Get(37086), resourceCulture);
            }
        }
        
        public static string CardsInitializing {
            get {
                return ResourceManager.GetString(StringTable.Get(37067), resourceCulture);
            }
        }
        
        public static string CardsNotInMaintenanceMode {
            get {
                return ResourceManager.GetString(StringTable.Get(37093), resourceCulture);
            }
        }
        
        public static string CardsOnWrongSlotIds {
            get {
                return ResourceManager.GetString(StringTable.Get(37023), resourceCulture);
            }
        }
        
        public static string CardsWithIncompatibleFirmware {
            get {
                return ResourceManager.GetString(StringTable.Get(40748), resourceCulture);
            }
        }
        
        public static string CardsWithWrongIoc4SerialNumbers {
            get {
                return ResourceManager.GetString(StringTable.Get(40077), resourceCulture);
            }
        }
        
        public static string CardsWithWrongSerialNumbers {
            get {
                return ResourceManager.GetString(StringTable.Get(39879), resourceCulture);
            }
        }
        
        public static string ConfigurationUpToDate {
            get {
                return ResourceManager.GetString(StringTable.Get(39931), resourceCulture);
            }
        }
        
        public static string DeviceConfigurationChanged {
            get {
                return ResourceManager.GetString(StringTable.Get(39825), resourceCulture);
            }
        }
        
        public static string Disabled {
            get {
                return ResourceManager.GetString(StringTable.Get(39500), resourceCulture);
            }
        }
        
        public static string ErrorAlreadyPaired {
            get {
                return ResourceManager.GetString(StringTable.Get(39543), resourceCulture);
            }
        }
        
        public static string FirmwareIncompatible {
            get {
                return ResourceManager.GetString(StringTable.Get(39530), resourceCulture);
            }
        }
        
        public static string Initializing {
            get {
                return ResourceManager.GetString(StringTable.Get(34781), resourceCulture);
            }
        }
        
        public static string Locked {
            get {
                return ResourceManager.GetString(StringTable.Get(34812), resourceCulture);
            }
        }
        
        public static string ModuleMustBeUnlocked {
            get {
                return ResourceManager.GetString(StringTable.Get(34789), resourceCulture);
            }
        }
        
        public static string NotApplicable {
            get {
                return ResourceManager.GetString(StringTable.Get(34704), resourceCulture);
            }
        }
        
        public static string NotInMaintenanceMode {
            get {
                return ResourceManager.GetString(StringTable.Get(34694), resourceCulture);
            }
        }
        
        public static string ProtectionDeviceConfigurationMustBeUpdated {
            get {
                return ResourceManager.GetString(StringTable.Get(34749), resourceCulture);
            }
        }
        
        public static string ProtectionCymedorConfigurationMustBeUpdated {
            get {
                return ResourceManager.GetString(StringTable.Get(34519), resourceCulture);
            }
        }
        
        public static string Ready {
            get {
                return ResourceManager.GetString(StringTable.Get(34532), resourceCulture);
            }
        }
        
        public static string Signed {
            get {
                return ResourceManager.GetString(StringTable.Get(34530), resourceCulture);
            }
        }
        
        public static string Unknown {
            get {
                return ResourceManager.GetString(StringTable.Get(34539), resourceCulture);
            }
        }
        
        public static string Unreachable {
            get {
                return ResourceManager.GetString(StringTable.Get(33501), resourceCulture);
            }
        }
        
        public static string UnreachableCards {
            get {
                return ResourceManager.GetString(StringTable.Get(33473), resourceCulture);
            }
        }
        
        public static string Unsigned {
            get {
                return ResourceManager.GetString(StringTable.Get(33520), resourceCulture);
            }
        }
        
        public static string CymedorConfigurationChanged {
            get {
                return ResourceManager.GetString(StringTable.Get(33531), resourceCulture);
            }
        }
        
        public static string WrongCardSerialNumber {
            get {
                return ResourceManager.GetString(StringTable.Get(33432), resourceCulture);
            }
        }
        
        public static string WrongIoc4SerialNumber {
            get {
                return ResourceManager.GetString(StringTable.Get(33462), resourceCulture);
            }
        }
        
        public static string WrongSlotId {
            get {
                return ResourceManager.GetString(StringTable.Get(33452), resourceCulture);
            }
        }
    }
}
