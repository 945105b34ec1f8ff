namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators.Wizard {
    using System.Diagnostics;


    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class NewProcessing {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NewProcessing() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(71356), typeof(NewProcessing).Assembly);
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
        
        
        public static string Accelerometer {
            get {
                return ResourceManager.GetString(StringTable.Get(71014), resourceCulture);
            }
        }
        
        public static string ChannelASignalInput_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(70932), resourceCulture);
            }
        }
        
        public static string ChannelBSignalInput_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(70926), resourceCulture);
            }
        }
        
        public static string ChannelSignalInput_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(69901), resourceCulture);
            }
        }
        
        public static string InputChannelType_Summary {
            get {
                return ResourceManager.GetString(StringTable.Get(70127), resourceCulture);
            }
        }
        
        public static string Mathematical_Function_Settings {
            get {
                return ResourceManager.GetString(StringTable.Get(69697), resourceCulture);
            }
        }
        
        public static string ProcessingBlockType_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(69694), resourceCulture);
            }
        }
        
        public static string ProcessingChoice_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(69840), resourceCulture);
            }
        }
        
        public static string ProcessingChoiceChannelA_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(73588), resourceCulture);
            }
        }
        
        public static string ProcessingChoiceChannelB_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(73493), resourceCulture);
            }
        }
        
        public static string ProximityProbe {
            get {
                return ResourceManager.GetString(StringTable.Get(73482), resourceCulture);
            }
        }
        
        public static string SensorFamily {
            get {
                return ResourceManager.GetString(StringTable.Get(73245), resourceCulture);
            }
        }
        
        public static string Transducers_Attribution {
            get {
                return ResourceManager.GetString(StringTable.Get(72561), resourceCulture);
            }
        }
        
        public static string VelocitySensor {
            get {
                return ResourceManager.GetString(StringTable.Get(72553), resourceCulture);
            }
        }
        
        public static string Wizard_Title {
            get {
                return ResourceManager.GetString(StringTable.Get(72478), resourceCulture);
            }
        }
        
        public static string XAccelerometer {
            get {
                return ResourceManager.GetString(StringTable.Get(72461), resourceCulture);
            }
        }
        
        public static string XProximityProbe {
            get {
                return ResourceManager.GetString(StringTable.Get(72498), resourceCulture);
            }
        }
        
        public static string XVelocitySensor {
            get {
                return ResourceManager.GetString(StringTable.Get(72482), resourceCulture);
            }
        }
        
        public static string YAccelerometer {
            get {
                return ResourceManager.GetString(StringTable.Get(72658), resourceCulture);
            }
        }
        
        public static string YProximityProbe {
            get {
                return ResourceManager.GetString(StringTable.Get(72405), resourceCulture);
            }
        }
        
        public static string YVelocitySensor {
            get {
                return ResourceManager.GetString(StringTable.Get(72389), resourceCulture);
            }
        }
    }
}
