namespace ch.AlraBex.Lantaria.Localization.Packages.Common {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class DataEntities {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal DataEntities() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(typeof(DataEntities).FullName, typeof(DataEntities).Assembly);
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
        
        public static string CustomFullDisplayRangeValuesShouldHaveTheSameUnit {
            get {
                return ResourceManager.GetString("CustomFullDisplayRangeValuesShouldHaveTheSameUnit", resourceCulture);
            }
        }
        
        public static string CustomMaximumFullDisplayRangeValue {
            get {
                return ResourceManager.GetString("CustomMaximumFullDisplayRangeValue", resourceCulture);
            }
        }
        
        public static string CustomMinFullDisplayRangeValueShouldLessThanCustomMaxFullDisplayRangeValue {
            get {
                return ResourceManager.GetString("CustomMinFullDisplayRangeValueShouldLessThanCustomMaxFullDisplayRangeValue", resourceCulture);
            }
        }
        
        public static string CustomMinimumFullDisplayRangeValue {
            get {
                return ResourceManager.GetString("CustomMinimumFullDisplayRangeValue", resourceCulture);
            }
        }
        
        public static string UseCustomFullDisplayRange {
            get {
                return ResourceManager.GetString("UseCustomFullDisplayRange", resourceCulture);
            }
        }
    }
}
