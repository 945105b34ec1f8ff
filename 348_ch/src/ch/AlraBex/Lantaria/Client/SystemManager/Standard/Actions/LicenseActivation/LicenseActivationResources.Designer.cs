namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseActivation {
    /// <summary>
    ///    Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Diese Klasse wurde von der StronglyTypedResourceBuilder automatisch generiert
    // -Klasse über ein Tool wie ResGen oder Visual Studio automatisch generiert.
    // Um einen Member hinzuzufügen oder zu entfernen, bearbeiten Sie die .ResX-Datei und führen anschließend ResGen
    // mit der /str-Option erneut aus, oder Sie erstellen Ihr VS-Projekt neu.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LicenseActivationResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LicenseActivationResources() {
        }
        
        /// <summary>
        ///    Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.LicenseActivation.Lic" +
                                    "enseActivationResources", typeof(LicenseActivationResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///    Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///    Ressourcenzuordnungen mit Hilfe dieser stark typisierten Ressourcenklasse.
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

        internal static string CreateDirectoryMsg {
            get {
                return ResourceManager.GetString("CreateDirectoryMsg", resourceCulture);
            }
        }
        
        internal static string CreateDirectoryTitle {
            get {
                return ResourceManager.GetString("CreateDirectoryTitle", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap DescriptorIcon {
            get {
                object obj = ResourceManager.GetObject("DescriptorIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DescriptorText {
            get {
                return ResourceManager.GetString("DescriptorText", resourceCulture);
            }
        }
        
        internal static string InstallLicenseErrorMsg {
            get {
                return ResourceManager.GetString("InstallLicenseErrorMsg", resourceCulture);
            }
        }
        
        internal static string InstallLicenseErrorTitle {
            get {
                return ResourceManager.GetString("InstallLicenseErrorTitle", resourceCulture);
            }
        }
        
        internal static string InstallLicenseRemoteErrorMsg {
            get {
                return ResourceManager.GetString("InstallLicenseRemoteErrorMsg", resourceCulture);
            }
        }
        
        internal static string InstallLicenseRemoteErrorTitle {
            get {
                return ResourceManager.GetString("InstallLicenseRemoteErrorTitle", resourceCulture);
            }
        }
        
        internal static string InvalidBackupLocation {
            get {
                return ResourceManager.GetString("InvalidBackupLocation", resourceCulture);
            }
        }
        
        internal static string InvalidLicenseErrorMsg {
            get {
                return ResourceManager.GetString("InvalidLicenseErrorMsg", resourceCulture);
            }
        }
        
        internal static string LicenseFileEmpty {
            get {
                return ResourceManager.GetString("LicenseFileEmpty", resourceCulture);
            }
        }
        
        internal static string LicenseFileEmptyErrorMsg {
            get {
                return ResourceManager.GetString("LicenseFileEmptyErrorMsg", resourceCulture);
            }
        }
        
        internal static string LicenseFileFilter {
            get {
                return ResourceManager.GetString("LicenseFileFilter", resourceCulture);
            }
        }
        
        internal static string LicenseFileNotFound {
            get {
                return ResourceManager.GetString("LicenseFileNotFound", resourceCulture);
            }
        }
        
        internal static string LicenseValidationIOErrorMsg {
            get {
                return ResourceManager.GetString("LicenseValidationIOErrorMsg", resourceCulture);
            }
        }
        
        internal static string LicenseValidationIOErrorTitle {
            get {
                return ResourceManager.GetString("LicenseValidationIOErrorTitle", resourceCulture);
            }
        }
        
        internal static string LicenseValidationRemoteErrorMsg {
            get {
                return ResourceManager.GetString("LicenseValidationRemoteErrorMsg", resourceCulture);
            }
        }
        
        internal static string LicenseValidationRemoteErrorTitle {
            get {
                return ResourceManager.GetString("LicenseValidationRemoteErrorTitle", resourceCulture);
            }
        }
        
        internal static string LongDescription {
            get {
                return ResourceManager.GetString("LongDescription", resourceCulture);
            }
        }
        
        internal static string ShortDescription {
            get {
                return ResourceManager.GetString("ShortDescription", resourceCulture);
            }
        }
        
        internal static string SummaryLongDescription {
            get {
                return ResourceManager.GetString("SummaryLongDescription", resourceCulture);
            }
        }
        
        internal static string SummaryShortDescription {
            get {
                return ResourceManager.GetString("SummaryShortDescription", resourceCulture);
            }
        }
        
        internal static string WizardDialogText {
            get {
                return ResourceManager.GetString("WizardDialogText", resourceCulture);
            }
        }
    }
}
