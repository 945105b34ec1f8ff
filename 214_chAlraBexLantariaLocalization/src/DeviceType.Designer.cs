namespace ch.AlraBex.Lantaria.Localization {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class DeviceType {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DeviceType() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.DeviceType", typeof(DeviceType).Assembly);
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
        
        public static string Mpc4g2Monitoring {
            get {
                return ResourceManager.GetString("Mpc4g2Monitoring", resourceCulture);
            }
        }
        
        public static string Mpc4g2ProtectionTest {
            get {
                return ResourceManager.GetString("Mpc4g2ProtectionTest", resourceCulture);
            }
        }
        
        public static string Mpc4g2SilDevice {
            get {
                return ResourceManager.GetString("Mpc4g2SilDevice", resourceCulture);
            }
        }
        
        public static string Mpc4g2SilRecovery {
            get {
                return ResourceManager.GetString("Mpc4g2SilRecovery", resourceCulture);
            }
        }
        
        public static string Mpc4g2StandardDevice {
            get {
                return ResourceManager.GetString("Mpc4g2StandardDevice", resourceCulture);
            }
        }
        
        public static string Mpc4g2StandardRecovery {
            get {
                return ResourceManager.GetString("Mpc4g2StandardRecovery", resourceCulture);
            }
        }
        
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
    }
}
