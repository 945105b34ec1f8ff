namespace ch.AlraBex.Lantaria.Localization.Common {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class License {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal License() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Common.License", typeof(License).Assembly);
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
        
        public static string BackupErrorLicenseFileErrorMsg {
            get {
                return ResourceManager.GetString("BackupErrorLicenseFileErrorMsg", resourceCulture);
            }
        }
        
        public static string EvaluationDemoMsg {
            get {
                return ResourceManager.GetString("EvaluationDemoMsg", resourceCulture);
            }
        }
        
        public static string EvaluationInvalid {
            get {
                return ResourceManager.GetString("EvaluationInvalid", resourceCulture);
            }
        }
        
        public static string EvaluationLicensedMsg {
            get {
                return ResourceManager.GetString("EvaluationLicensedMsg", resourceCulture);
            }
        }
        
        public static string EvaluationOutOfDateMsg {
            get {
                return ResourceManager.GetString("EvaluationOutOfDateMsg", resourceCulture);
            }
        }
        
        public static string ExpiredLicenseFileErrorMsg {
            get {
                return ResourceManager.GetString("ExpiredLicenseFileErrorMsg", resourceCulture);
            }
        }
        
        public static string FileDoesNotExistsErrorLicenseFileErrorMsg {
            get {
                return ResourceManager.GetString("FileDoesNotExistsErrorLicenseFileErrorMsg", resourceCulture);
            }
        }
        
        public static string InvalidLicenseFileErrorMsg {
            get {
                return ResourceManager.GetString("InvalidLicenseFileErrorMsg", resourceCulture);
            }
        }
        
        public static string LicenseExpiredMsg {
            get {
                return ResourceManager.GetString("LicenseExpiredMsg", resourceCulture);
            }
        }
        
        public static string LicenseFileErrorTitle {
            get {
                return ResourceManager.GetString("LicenseFileErrorTitle", resourceCulture);
            }
        }
        
        public static string LicenseFileInformationTitle {
            get {
                return ResourceManager.GetString("LicenseFileInformationTitle", resourceCulture);
            }
        }
        
        public static string LicenseFree {
            get {
                return ResourceManager.GetString("LicenseFree", resourceCulture);
            }
        }
        
        public static string NoFileErrorLicenseFileErrorMsg {
            get {
                return ResourceManager.GetString("NoFileErrorLicenseFileErrorMsg", resourceCulture);
            }
        }
        
        public static string UnknownErrorLicenseFileErrorMsg {
            get {
                return ResourceManager.GetString("UnknownErrorLicenseFileErrorMsg", resourceCulture);
            }
        }
        
        public static string ValidLicenseFileMsg {
            get {
                return ResourceManager.GetString("ValidLicenseFileMsg", resourceCulture);
            }
        }
        
        public static string WriteErrorLicenseFileErrorMsg {
            get {
                return ResourceManager.GetString("WriteErrorLicenseFileErrorMsg", resourceCulture);
            }
        }
    }
}
