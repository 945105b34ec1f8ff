namespace ch.AlraBex.Lantaria.Localization.Packages.Common {
    public partial class MachineComponents {
        
        public static string InsertComponent {
            get {
                return ResourceManager.GetString("InsertComponent", resourceCulture);
            }
        }
        
        public static string InvalidOperation {
            get {
                return ResourceManager.GetString("InvalidOperation", resourceCulture);
            }
        }
        
        public static string LookForNode {
            get {
                return ResourceManager.GetString("LookForNode", resourceCulture);
            }
        }
    }
}
