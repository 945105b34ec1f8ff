namespace LocalizationLantaria {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ObjectWatcherStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ObjectWatcherStrings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LocalizationLantaria.ObjectWatcherStrings", typeof(ObjectWatcherStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ObjectMustBeAncestorOf_DEFINEDOBJECT {
            get {
                return ResourceManager.GetString("ObjectMustBeAncestorOf_DEFINEDOBJECT", resourceCulture);
            }
        }
        
        internal static string ObjectMustBeAncestorOf_NOTIFYPROPERTYCHANGED {
            get {
                return ResourceManager.GetString("ObjectMustBeAncestorOf_NOTIFYPROPERTYCHANGED", resourceCulture);
            }
        }
    }
}
