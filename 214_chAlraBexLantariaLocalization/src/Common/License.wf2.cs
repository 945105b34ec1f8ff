namespace ch.AlraBex.Lantaria.Localization.Common {
    public partial class License {
        
        public static string ApplicationErrorValidingLicense {
            get {
                return ResourceManager.GetString("ApplicationErrorValidingLicense", resourceCulture);
            }
        }
        
        public static string MessageInvalidLicenseApplicationClose {
            get {
                return ResourceManager.GetString("MessageInvalidLicenseApplicationClose", resourceCulture);
            }
        }
    }
}
