namespace ch.AlraBex.Lantaria.Localization.Common {
    using System.ComponentModel;
    
    
    public class FileEncryption {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        internal FileEncryption() {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Common.FileEncryption", typeof(FileEncryption).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string EncryptConfigurationFile {
            get {
                return ResourceManager.GetString("EncryptConfigurationFile", resourceCulture);
            }
        }
        
        public static string OpenConfigurationFile {
            get {
                return ResourceManager.GetString("OpenConfigurationFile", resourceCulture);
            }
        }
        
        public static string TheConfigurationFileWasSuccessfullyDecrypted {
            get {
                return ResourceManager.GetString("TheConfigurationFileWasSuccessfullyDecrypted", resourceCulture);
            }
        }
        
        public static string TheConfigurationFileWasSuccessfullyEncrypted {
            get {
                return ResourceManager.GetString("TheConfigurationFileWasSuccessfullyEncrypted", resourceCulture);
            }
        }
    }
}
