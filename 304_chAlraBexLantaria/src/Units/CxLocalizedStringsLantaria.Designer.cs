namespace ch.AlraBex.Lantaria.Units {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CxLocalizedStringsLantaria {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal CxLocalizedStringsLantaria() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Units.CxLocalizedStringsLantaria", typeof(CxLocalizedStringsLantaria).Assembly);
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
        
        internal static string msgInvalidExpression_RU {
            get {
                return ResourceManager.GetString("msgInvalidExpression_RU", resourceCulture);
            }
        }
        
        internal static string msgInvalidExpression_SU {
            get {
                return ResourceManager.GetString("msgInvalidExpression_SU", resourceCulture);
            }
        }
        
        internal static string msgOperatorNotYetImplemented {
            get {
                return ResourceManager.GetString("msgOperatorNotYetImplemented", resourceCulture);
            }
        }
    }
}
