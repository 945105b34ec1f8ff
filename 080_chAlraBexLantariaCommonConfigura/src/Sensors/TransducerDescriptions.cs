namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TransducerDescriptions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TransducerDescriptions() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Common.Configuration.Sensors.TransducerDescriptions", typeof(TransducerDescriptions).Assembly);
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
        
        internal static string Ae119 {
            get {
                return ResourceManager.GetString("Ae119", resourceCulture);
            }
        }
        
        internal static string Ca134 {
            get {
                return ResourceManager.GetString("Ca134", resourceCulture);
            }
        }
        
        internal static string Ca202 {
            get {
                return ResourceManager.GetString("Ca202", resourceCulture);
            }
        }
        
        internal static string Ca280 {
            get {
                return ResourceManager.GetString("Ca280", resourceCulture);
            }
        }
        
        internal static string Ca306 {
            get {
                return ResourceManager.GetString("Ca306", resourceCulture);
            }
        }
        
        internal static string Ca901 {
            get {
                return ResourceManager.GetString("Ca901", resourceCulture);
            }
        }
        
        internal static string Ce134 {
            get {
                return ResourceManager.GetString("Ce134", resourceCulture);
            }
        }
        
        internal static string Ce281 {
            get {
                return ResourceManager.GetString("Ce281", resourceCulture);
            }
        }
        
        internal static string Ce311 {
            get {
                return ResourceManager.GetString("Ce311", resourceCulture);
            }
        }
        
        internal static string Ce620 {
            get {
                return ResourceManager.GetString("Ce620", resourceCulture);
            }
        }
        
        internal static string Ce630 {
            get {
                return ResourceManager.GetString("Ce630", resourceCulture);
            }
        }
        
        internal static string Ce680 {
            get {
                return ResourceManager.GetString("Ce680", resourceCulture);
            }
        }
        
        internal static string Ce687 {
            get {
                return ResourceManager.GetString("Ce687", resourceCulture);
            }
        }
        
        internal static string Cp103 {
            get {
                return ResourceManager.GetString("Cp103", resourceCulture);
            }
        }
        
        internal static string Cp211 {
            get {
                return ResourceManager.GetString("Cp211", resourceCulture);
            }
        }
        
        internal static string Cp216 {
            get {
                return ResourceManager.GetString("Cp216", resourceCulture);
            }
        }
        
        internal static string Cp235 {
            get {
                return ResourceManager.GetString("Cp235", resourceCulture);
            }
        }
        
        internal static string Cp502 {
            get {
                return ResourceManager.GetString("Cp502", resourceCulture);
            }
        }
        
        internal static string Cp505 {
            get {
                return ResourceManager.GetString("Cp505", resourceCulture);
            }
        }
        
        internal static string Cv210 {
            get {
                return ResourceManager.GetString("Cv210", resourceCulture);
            }
        }
        
        internal static string Cv213 {
            get {
                return ResourceManager.GetString("Cv213", resourceCulture);
            }
        }
        
        internal static string Cv214 {
            get {
                return ResourceManager.GetString("Cv214", resourceCulture);
            }
        }
        
        internal static string Ls120 {
            get {
                return ResourceManager.GetString("Ls120", resourceCulture);
            }
        }
        
        internal static string Pv102 {
            get {
                return ResourceManager.GetString("Pv102", resourceCulture);
            }
        }
        
        internal static string Pv660 {
            get {
                return ResourceManager.GetString("Pv660", resourceCulture);
            }
        }
        
        internal static string Pv685B {
            get {
                return ResourceManager.GetString("Pv685B", resourceCulture);
            }
        }
        
        internal static string Se120 {
            get {
                return ResourceManager.GetString("Se120", resourceCulture);
            }
        }
        
        internal static string Tq401 {
            get {
                return ResourceManager.GetString("Tq401", resourceCulture);
            }
        }
        
        internal static string Tq402 {
            get {
                return ResourceManager.GetString("Tq402", resourceCulture);
            }
        }
        
        internal static string Tq403 {
            get {
                return ResourceManager.GetString("Tq403", resourceCulture);
            }
        }
        
        internal static string Tq412 {
            get {
                return ResourceManager.GetString("Tq412", resourceCulture);
            }
        }
        
        internal static string Tq422 {
            get {
                return ResourceManager.GetString("Tq422", resourceCulture);
            }
        }
        
        internal static string Tq423 {
            get {
                return ResourceManager.GetString("Tq423", resourceCulture);
            }
        }
        
        internal static string Tq432 {
            get {
                return ResourceManager.GetString("Tq432", resourceCulture);
            }
        }
        
        internal static string Tq442 {
            get {
                return ResourceManager.GetString("Tq442", resourceCulture);
            }
        }
        
        internal static string Tq902 {
            get {
                return ResourceManager.GetString("Tq902", resourceCulture);
            }
        }
        
        internal static string Tq912 {
            get {
                return ResourceManager.GetString("Tq912", resourceCulture);
            }
        }
        
        internal static string Ve210 {
            get {
                return ResourceManager.GetString("Ve210", resourceCulture);
            }
        }
    }
}
