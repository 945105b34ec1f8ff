namespace ch.AlraBex.Lantaria.NotifyPropertyChange {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ObjectWatcherStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ObjectWatcherStrings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.NotifyPropertyChange.ObjectWatcherStrings", typeof(ObjectWatcherStrings).Assembly);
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
