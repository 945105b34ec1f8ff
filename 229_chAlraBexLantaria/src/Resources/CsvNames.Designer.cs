namespace ch.AlraBex.Lantaria.Resources {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class CsvNames {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal CsvNames() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Resources.CsvNames", typeof(CsvNames).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ComputerColumnName {
            get {
                return ResourceManager.GetString("ComputerColumnName", resourceCulture);
            }
        }
        
        internal static string DateColumnName {
            get {
                return ResourceManager.GetString("DateColumnName", resourceCulture);
            }
        }
        
        internal static string RevisionColumnName {
            get {
                return ResourceManager.GetString("RevisionColumnName", resourceCulture);
            }
        }
        
        internal static string StatesGroupColumnName {
            get {
                return ResourceManager.GetString("StatesGroupColumnName", resourceCulture);
            }
        }
        
        internal static string VersionColumnName {
            get {
                return ResourceManager.GetString("VersionColumnName", resourceCulture);
            }
        }
    }
}
