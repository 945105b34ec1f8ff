namespace ch.AlraBex.Lantaria {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Strings", typeof(Strings).Assembly);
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
        
        internal static string CannotRecalcuateFrequencyvalues {
            get {
                return ResourceManager.GetString("CannotRecalcuateFrequencyvalues", resourceCulture);
            }
        }
        
        internal static string DualChannelProp {
            get {
                return ResourceManager.GetString("DualChannelProp", resourceCulture);
            }
        }
        
        internal static string Exception_Message_InvalidProtectionSectionFormat {
            get {
                return ResourceManager.GetString("Exception_Message_InvalidProtectionSectionFormat", resourceCulture);
            }
        }
        
        internal static string SingleChannel1Prop {
            get {
                return ResourceManager.GetString("SingleChannel1Prop", resourceCulture);
            }
        }
        
        internal static string SingleChannel2Prop {
            get {
                return ResourceManager.GetString("SingleChannel2Prop", resourceCulture);
            }
        }
        
        internal static string SpeedNotAvailableForFftConversion {
            get {
                return ResourceManager.GetString("SpeedNotAvailableForFftConversion", resourceCulture);
            }
        }
    }
}
