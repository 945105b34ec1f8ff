namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600 {
    using System.ComponentModel;
    
    
    public class LockStatus {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        internal LockStatus() {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Packages.Vm600.LockStatus", typeof(LockStatus).Assembly);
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
        
        public static string LockProcedureText {
            get {
                return ResourceManager.GetString("LockProcedureText", resourceCulture);
            }
        }
        
        public static string UnlockProcedureText {
            get {
                return ResourceManager.GetString("UnlockProcedureText", resourceCulture);
            }
        }
    }
}
