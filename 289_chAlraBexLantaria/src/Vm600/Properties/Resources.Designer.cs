namespace ch.AlraBex.Lantaria.Vm600.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(typeof(Resources).FullName, typeof(Resources).Assembly);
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
        
        public static string Mpc4g2AnalogOutput_Minus {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2AnalogOutput_Minus), resourceCulture);
            }
        }
        
        public static string Mpc4g2AnalogOutput_Plus {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2AnalogOutput_Plus), resourceCulture);
            }
        }
        
        public static string Mpc4g2DynamicInputId_Channel1 {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DynamicInputId_Channel1), resourceCulture);
            }
        }
        
        public static string Mpc4g2DynamicInputId_Channel2 {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2DynamicInputId_Channel2), resourceCulture);
            }
        }
        
        public static string Mpc4g2SMaxExtractionType_TriggeredPeak {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2SMaxExtractionType_TriggeredPeak), resourceCulture);
            }
        }
        
        public static string Mpc4g2SMaxExtractionType_TruePeak {
            get {
                return ResourceManager.GetString(nameof(Mpc4g2SMaxExtractionType_TruePeak), resourceCulture);
            }
        }
        
        public static string Protection {
            get {
                return ResourceManager.GetString(nameof(Protection), resourceCulture);
            }
        }
    }
}
